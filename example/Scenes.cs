/*
 * Builds the two scenes in code and registers them with PlayerLoop as index 0 (Loading) and index
 * 1 (Game). Both builders first empty the shared static registries, so nothing from the previous
 * scene stays reachable through Screens, Prefabs, Buttons or pending presses. Game wires one
 * controller object, the player, the backgrounds, the UI panels and their labels, the edge
 * colliders, the inactive templates, the demon, the spawn sets and the buttons. The helpers stack:
 * Child parents an object, Body adds a rigidbody, a collider and a sprite, Prefab makes the object
 * kinematic and registers it, and Obstacle adds the Obstacles tag and an overlap check. Commands
 * reads Screens, Buttons and Demon to click and to report.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The build's scenes, created in code as the engine creates them from its scene files: 0 is the
/// loading scene, 1 the game. Art is blank: sprites and clips are empty named assets.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// The screens and panels with their texts, which the status lists when they are open.
    /// </summary>
    public static readonly Dictionary<GameObject, List<Text>> Screens = new Dictionary<GameObject, List<Text>>();
    /// <summary>
    /// Keyed by the name passed to Prefab. A later Prefab call with the same name replaces the
    /// entry.
    /// </summary>
    public static readonly Dictionary<string, GameObject> Prefabs = new Dictionary<string, GameObject>();
    /// <summary>
    /// Keyed by button name. Wire overwrites an existing entry of the same name.
    /// </summary>
    public static readonly Dictionary<string, Button> Buttons = new Dictionary<string, Button>();
    /// <summary>
    /// Null until Game runs. Game replaces it on every build, and Commands.Status reads it.
    /// </summary>
    public static GameObject Demon;

    /// <summary>
    /// On holds the screens, any one of which must be active for Commands.Click to accept the
    /// button. Press runs later from EventSystem's queue.
    /// </summary>
    public class Button
    {
        public GameObject[] On;
        public Action Press;
    }

    /// <summary>
    /// Clearing first keeps a repeated call from adding the builders twice. The list position is
    /// the scene index, so Loading answers LoadSceneAsync(0) and Game answers index 1.
    /// </summary>
    public static void Register()
    {
        PlayerLoop.scenes.Clear();
        PlayerLoop.scenes.Add(Loading);
        PlayerLoop.scenes.Add(Game);
    }

    /// <summary>
    /// The panel's own Text joins its Screens list, so the status prints it while the panel is
    /// active.
    /// </summary>
    static void Loading()
    {
        Clear();
        GameObject dots = Panel("Loading", true);
        Screens[dots].Add(dots.AddComponent<Text>());
        dots.AddComponent<DotDotDot>();
        new GameObject("Loader").AddComponent<LoadScene>();
    }

    /// <summary>
    /// Dropping queued presses here keeps a press made before a scene load from running against the
    /// new scene's objects.
    /// </summary>
    static void Clear()
    {
        Screens.Clear();
        Prefabs.Clear();
        Buttons.Clear();
        EventSystem.Pressed.Clear();
    }

    static void Game()
    {
        Clear();
        GameObject control = new GameObject("GameControl");
        GameControl game = control.AddComponent<GameControl>();
        control.AddComponent<RecordControl>();
        NewSpawnWave spawner = control.AddComponent<NewSpawnWave>();
        UIControl ui = control.AddComponent<UIControl>();
        control.AddComponent<StyleControl>();
        control.AddComponent<SpeedControl>();
        SpawnPortal portals = control.AddComponent<SpawnPortal>();
        PopUpScoreController popUps = control.AddComponent<PopUpScoreController>();
        control.AddComponent<AdManager>();

        GameObject container = new GameObject("Container");
        GameObject holder = new GameObject("Prefabs");
        // Every template built under this holder keeps its own active flag but is inactive in the
        // hierarchy while the holder stays off.
        holder.SetActive(false);

        // The blob
        GameObject blob = Body("Player", "Player", null, false, 1, 1);
        // The blob starts at y 6.7 as a kinematic body with a 1 by 1 box collider.
        blob.transform.position = new Vector2(0, 6.7f);
        blob.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
        blob.AddComponent<Animator>();
        blob.AddComponent<PlayerController>();
        blob.AddComponent<TiltMove>().speed = 6;
        FaceControl face = blob.AddComponent<FaceControl>();
        TryTrail trail = blob.AddComponent<TryTrail>();
        CollideControl collide = blob.AddComponent<CollideControl>();
        // Each Clip call makes a new empty clip named for its sound, so two fields given the same
        // name still hold different objects.
        collide.aud = Clip("Crash");
        collide.lava = Clip("Lava");
        blob.AddComponent<SizeControl>();
        ShootWaterBullet shooter = blob.AddComponent<ShootWaterBullet>();
        shooter.Container = container;
        // The shield starts inactive under the blob.
        face.shield = Child("Shield", blob, false);
        face.shield.AddComponent<SpriteRenderer>();
        face.shield.AddComponent<FadingShieldEffect>();

        // The backgrounds, two of each style that tiles
        BGStyleChange background = new GameObject("Background").AddComponent<BGStyleChange>();
        // Real and Cartoon each get two tiles, at y 0 and y -12. Pixel gets one. Every tile
        // scrolls at speed 1 and carries SnapBG.
        background.real1 = Backdrop("Real1", background.gameObject, 0);
        background.real2 = Backdrop("Real2", background.gameObject, -12);
        background.cartoon = Backdrop("Cartoon1", background.gameObject, 0);
        background.cartoon2 = Backdrop("Cartoon2", background.gameObject, -12);
        background.pixel = Backdrop("Pixel", background.gameObject, 0);

        // The screens and the tutorial panels
        ui.MainMenuUI = Panel("MainMenu", true);
        ui.MainMenuUI.AddComponent<MMUIControl>();
        ui.PlayUI = Panel("PlayUI", false);
        PlayUIControl hud = ui.PlayUI.AddComponent<PlayUIControl>();
        // Each Label also goes into PlayUI's Screens list, so the status prints Score, Meters, Hp
        // and StyleMeter in that order.
        hud.Score = Label("Score", ui.PlayUI);
        hud.Meters = Label("Meters", ui.PlayUI);
        hud.Hp = Label("Hp", ui.PlayUI);
        hud.StyleMeter = Label("StyleMeter", ui.PlayUI);
        ui.GameOverUI = Panel("GameOver", false);
        GGUIControl gameOver = ui.GameOverUI.AddComponent<GGUIControl>();
        gameOver.Score = Label("Score", ui.GameOverUI);
        gameOver.Meters = Label("Meters", ui.GameOverUI);
        gameOver.BestScore = Label("BestScore", ui.GameOverUI);
        gameOver.BestMeters = Label("BestMeters", ui.GameOverUI);
        ui.StyleUI = Panel("StyleScreen", false);
        ui.StyleUI.AddComponent<StyleUIControl>();
        ui.CreditUI = Panel("Credits", false);
        ui.CreditUI.AddComponent<CreditUIControl>();
        ui.Tutorial = Panel("HowToPlay", false);
        ui.Tutorial.AddComponent<TutorUIControl>();
        // The tutorial panels belong to GameControl but are still registered in Screens, so the
        // status shows them when open.
        game.ClassicTutor = Panel("ClassicTutorial", false);
        game.CartoonTutor = Panel("CartoonTutorial", false);
        game.PixelTutor = Panel("PixelTutorial", false);

        // The edges: rubbish above the view, the wall and the special collector below it
        Edge("RubbishCollect", 8.5f);
        Edge("SpecialCollect", -7f);
        Edge("Dwall", -8f);

        // The prefabs, under the inactive holder so that they never wake
        GameObject candy = Prefab("Candy", "Untagged", holder, false, 0.5f, 0.5f);
        candy.AddComponent<CandyCollect>();

        // Circle obstacles take half the size as radius, so the bubble's radius is 0.3. Box
        // obstacles are size by 0.8 size, so oil is 0.7 by 0.56.
        BubbleCollect bubble = Obstacle("Bubble", holder, true, 0.6f).AddComponent<BubbleCollect>();
        bubble.aud = Clip("Pop");
        OilTouch oil = Obstacle("Oil", holder, true, 0.7f).AddComponent<OilTouch>();
        oil.sound = new[] { Clip("Splash1"), Clip("Splash2") };
        StarCollect star = Obstacle("Star", holder, true, 0.6f).AddComponent<StarCollect>();
        star.pop = Clip("Star");
        Crack crack = Obstacle("Crack", holder, true, 0.8f).AddComponent<Crack>();
        // The two crack pieces sit at offsets (0, 0.1) and (0.1, 0).
        crack.crack = new[] { Crackling("Crack1", 0, 0.1f), Crackling("Crack2", 0.1f, 0) };

        // These clouds pass spawned = true, so they are tagged Obstacles and carry OverLapCheck.
        GameObject[] clouds = Clouds(holder, candy, true);

        GameObject lava = Obstacle("LavaPool", holder, false, 0.8f);
        lava.AddComponent<LavaPoolControl>();
        FlowerControl flower = Obstacle("Flower", holder, false, 0.8f).AddComponent<FlowerControl>();
        flower.Little = Art("FlowerLittle");
        flower.Many = Art("FlowerMany");
        flower.clip = Clip("Flower");
        WaterPoolControl water = Obstacle("WaterPool", holder, false, 0.8f).AddComponent<WaterPoolControl>();
        // The water pool holds the lava pool template built just above.
        water.LavaPool = lava;
        water.clip = new[] { Clip("Water") };
        PotionControl potion = Obstacle("Potion", holder, false, 0.6f).AddComponent<PotionControl>();
        potion.clip = Clip("Potion");

        // All three portals are 1.5 by 0.5 untagged boxes.
        ClassicPortalControl realPortal = Prefab("RealPortal", "Untagged", holder, false, 1.5f, 0.5f).AddComponent<ClassicPortalControl>();
        realPortal.aud = Clip("Portal");
        CartoonPortalControl cartoonPortal = Prefab("CartoonPortal", "Untagged", holder, false, 1.5f, 0.5f).AddComponent<CartoonPortalControl>();
        cartoonPortal.aud = Clip("Portal");
        PixelPortalControl pixelPortal = Prefab("PixelPortal", "Untagged", holder, false, 1.5f, 0.5f).AddComponent<PixelPortalControl>();
        pixelPortal.aud = Clip("Portal");
        SupermanControl superman = Prefab("Superman", "Untagged", holder, false, 0.5f, 0.5f).AddComponent<SupermanControl>();
        superman.spr = new[] { Art("Superman") };
        // Its own clouds are not spawned obstacles, so that it does not clear them as it drops them
        superman.Cloud = Clouds(holder, candy, false);
        superman.speed = 3;
        TreasureCollect treasure = Prefab("Treasure", "Untagged", holder, false, 0.6f, 0.6f).AddComponent<TreasureCollect>();
        treasure.clip = Clip("Treasure");
        FireControl fire = Prefab("Fire", "Fire", holder, false, 0.6f, 0.4f).AddComponent<FireControl>();
        fire.clip = Clip("Burn");
        // The bullet is a circle of radius 0.1 tagged WaterBullet. It scrolls at -2, the opposite
        // sign from the backgrounds and the trail.
        shooter.bullet = Prefab("WaterBullet", "WaterBullet", holder, true, 0.2f, 0.2f);
        shooter.bullet.AddComponent<Scroll>().Speed = -2;
        // The trail template is active itself but stays inactive in the hierarchy under the
        // holder.
        trail.Trail = Child("Trail", holder, true);
        trail.Trail.AddComponent<SpriteRenderer>();
        trail.Trail.AddComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
        trail.Trail.AddComponent<Scroll>().Speed = 1;
        // The pop-up template has only a Text and no rigidbody or collider.
        popUps.PopUpText = Child("PopUp", holder, true);
        popUps.PopUpText.AddComponent<Text>();

        // The portal spawner gets the same templates the portal controls sit on, plus Superman.
        portals.RealPortal = realPortal.gameObject;
        portals.CartoonPortal = cartoonPortal.gameObject;
        portals.PixelPortal = pixelPortal.gameObject;
        portals.Superman = superman.gameObject;

        // The demon, hidden until the Pixel stage calls it, with its HP bar
        Demon = Body("Demon", "Demon", null, false, 1, 1);
        Demon.SetActive(false);
        Demon.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
        DemonControl demon = Demon.AddComponent<DemonControl>();
        // The demon's footprint is the Fire template, and it also holds the Pixel portal and the
        // treasure templates.
        demon.FootPrint = fire.gameObject;
        demon.Portal = pixelPortal.gameObject;
        demon.Treasure = treasure.gameObject;
        demon.Container = container;
        demon.growl = new[] { Clip("Growl") };
        demon.slide = Child("DemonHP", Demon, true);
        // The HP bar is an active child whose Slider starts at value 1.
        demon.slide.AddComponent<Slider>().value = 1;

        // The spawn sets, as the ObstacleObject assets hold them
        spawner.Container = container;
        spawner.Demon = Demon;
        // Classic and Cartoon assets use the limits -2.5 and 2.5. The Pixel assets below are given
        // 0 and 0.
        spawner.Classic = new ObstacleObject[]
        {
            Asset<Bubble>(GameStyle.Real, -2.5f, 2.5f, bubble.gameObject),
            Asset<OilPuddle>(GameStyle.Real, -2.5f, 2.5f, oil.gameObject),
            Asset<StarBubble>(GameStyle.Real, -2.5f, 2.5f, star.gameObject),
            Asset<CrackObject>(GameStyle.Real, -2.5f, 2.5f, crack.gameObject)
        };
        spawner.Cartoon = new ObstacleObject[]
        {
            Asset<RainCloud>(GameStyle.Cartoon, -2.5f, 2.5f, clouds[1], clouds[0]),
            Asset<SunCloud>(GameStyle.Cartoon, -2.5f, 2.5f, clouds[2]),
            Asset<ThunderCloud>(GameStyle.Cartoon, -2.5f, 2.5f, clouds[3]),
            Asset<WindCloud>(GameStyle.Cartoon, -2.5f, 2.5f, clouds[4])
        };
        spawner.Pixel = new ObstacleObject[]
        {
            Asset<Flower>(GameStyle.Pixel, 0, 0, flower.gameObject),
            Asset<WaterPool>(GameStyle.Pixel, 0, 0, water.gameObject),
            Asset<LavaPool>(GameStyle.Pixel, 0, 0, lava),
            Asset<Potion>(GameStyle.Pixel, 0, 0, potion.gameObject)
        };

        // The buttons, each on the screen that shows it
        new GameObject("EventSystem").AddComponent<EventSystem>();
        // Play closes the main menu and then starts the player's show.
        Wire("Play", () => { ui.MMUIOFF(); PlayerController.instance.StartShow(); }, ui.MainMenuUI);
        Wire("Credits", ui.CreditUION, ui.MainMenuUI);
        Wire("CreditsBack", ui.CreditUIOFF, ui.CreditUI);
        Wire("HowTo", () => { ui.TutorUION(); game.TurnOnTutor(); }, ui.MainMenuUI);
        Wire("HowToBack", () => { ui.TutorUIOFF(); game.TurnOffTutor(); }, ui.Tutorial);
        // TutorOK is wired to all three tutorial panels. It hides whichever of them are open, then
        // turns the tutorial off.
        Wire("TutorOK", () => { HideOpen(game.ClassicTutor, game.CartoonTutor, game.PixelTutor); game.TurnOffTutor(); },
            game.ClassicTutor, game.CartoonTutor, game.PixelTutor);
        // Restart and Menu are reachable only while the game-over screen is open.
        Wire("Restart", game.Restart, ui.GameOverUI);
        Wire("Menu", game.BackToMainMenu, ui.GameOverUI);
    }

    /// <summary>
    /// The normal, rain, sun, thunder and wind clouds, each dropping the candy.
    /// </summary>
    static GameObject[] Clouds(GameObject holder, GameObject candy, bool spawned)
    {
        // The order of these names fixes the indices used below and in the Cartoon set: 0 normal,
        // 1 rain, 2 sun, 3 thunder, 4 wind.
        string[] names = { "NormalCloud", "RainCloud", "SunCloud", "ThunderCloud", "WindCloud" };
        GameObject[] clouds = new GameObject[names.Length];
        for (int i = 0; i < names.Length; i++)
        {
            // Both branches give a 1 by 0.8 box. The spawned one is tagged Obstacles and carries
            // OverLapCheck, while the dropped one is untagged and registered with a Dropped
            // suffix.
            clouds[i] = spawned ? Obstacle(names[i], holder, false, 1f) : Prefab(names[i] + "Dropped", "Untagged", holder, false, 1f, 0.8f);
            // Renaming after registration gives both sets the plain names, while their Prefabs
            // keys stay different.
            clouds[i].name = names[i];
        }
        NormalCloudTouch normal = clouds[0].AddComponent<NormalCloudTouch>();
        normal.Candy = candy;
        normal.clip = new[] { Clip("Boing") };
        RainCloudTouch rain = clouds[1].AddComponent<RainCloudTouch>();
        rain.Candy = candy;
        rain.clip = new[] { Clip("Rain") };
        SunCloudTouch sun = clouds[2].AddComponent<SunCloudTouch>();
        sun.Candy = candy;
        sun.clip = new[] { Clip("Burn") };
        ThunderCloudTouch thunder = clouds[3].AddComponent<ThunderCloudTouch>();
        thunder.Candy = candy;
        thunder.clip = new[] { Clip("Thunder") };
        WindCloudTouch wind = clouds[4].AddComponent<WindCloudTouch>();
        wind.Candy = candy;
        wind.WindBlowSound = Clip("Wind");
        return clouds;
    }

    /// <summary>
    /// A button given no screens could never be clicked, because Any over an empty array is false.
    /// </summary>
    static void Wire(string name, Action press, params GameObject[] on)
    {
        Buttons[name] = new Button { On = on, Press = press };
    }

    /// <summary>
    /// Only panels whose own flag is on are switched off. The rest are left as they are.
    /// </summary>
    static void HideOpen(params GameObject[] panels)
    {
        foreach (GameObject panel in panels.Where(panel => panel.activeSelf))
        {
            panel.SetActive(false);
        }
    }

    /// <summary>
    /// The object is parented before its flag is set, so an inactive parent leaves it inactive in
    /// the hierarchy whatever its flag says.
    /// </summary>
    static GameObject Child(string name, GameObject parent, bool active)
    {
        GameObject obj = new GameObject(name);
        obj.transform.SetParent(parent.transform);
        obj.SetActive(active);
        return obj;
    }

    /// <summary>
    /// Panels are roots with an empty label list. Label and Loading add to that list, so Panel must
    /// come first for each screen.
    /// </summary>
    static GameObject Panel(string name, bool active)
    {
        GameObject screen = new GameObject(name);
        screen.SetActive(active);
        Screens[screen] = new List<Text>();
        return screen;
    }

    /// <summary>
    /// Labels are active themselves, so they show whenever their screen does. The screen must
    /// already be in Screens, or the indexer throws KeyNotFoundException.
    /// </summary>
    static Text Label(string name, GameObject screen)
    {
        Text label = Child(name, screen, true).AddComponent<Text>();
        Screens[screen].Add(label);
        return label;
    }

    /// <summary>
    /// A circle takes width / 2 as its radius and ignores height. A box takes width by height. The
    /// sprite is a blank asset named like the object.
    /// </summary>
    static GameObject Body(string name, string tag, GameObject parent, bool circle, float width, float height)
    {
        GameObject obj = new GameObject(name);
        obj.tag = tag;
        if (parent != null)
        {
            obj.transform.SetParent(parent.transform);
        }
        obj.AddComponent<Rigidbody2D>();
        if (circle)
        {
            obj.AddComponent<CircleCollider2D>().radius = width / 2;
        }
        else
        {
            obj.AddComponent<BoxCollider2D>().size = new Vector2(width, height);
        }
        obj.AddComponent<SpriteRenderer>().sprite = Art(name);
        return obj;
    }

    /// <summary>
    /// Templates are kinematic and registered by name, and a later Prefab with the same name
    /// replaces the earlier entry.
    /// </summary>
    static GameObject Prefab(string name, string tag, GameObject holder, bool circle, float width, float height)
    {
        GameObject prefab = Body(name, tag, holder, circle, width, height);
        prefab.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
        Prefabs[name] = prefab;
        return prefab;
    }

    /// <summary>
    /// A spawned obstacle: tagged Obstacles and carrying the overlap check.
    /// </summary>
    static GameObject Obstacle(string name, GameObject holder, bool circle, float size)
    {
        // The box height is 0.8 of the size, so a size of 1 gives a 1 by 0.8 box.
        GameObject prefab = Prefab(name, "Obstacles", holder, circle, size, size * 0.8f);
        prefab.AddComponent<OverLapCheck>();
        return prefab;
    }

    static GameObject Backdrop(string name, GameObject parent, float y)
    {
        // The position is set after parenting and takes y as given, each tile with x 0.
        GameObject backdrop = Child(name, parent, true);
        backdrop.transform.position = new Vector2(0, y);
        backdrop.AddComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
        backdrop.AddComponent<SpriteRenderer>().sprite = Art(name);
        backdrop.AddComponent<Scroll>().Speed = 1;
        backdrop.AddComponent<SnapBG>();
        return backdrop;
    }

    static void Edge(string tag, float y)
    {
        // The edge's name and tag are the same string.
        GameObject edge = new GameObject(tag);
        edge.tag = tag;
        edge.transform.position = new Vector2(0, y);
        edge.AddComponent<BoxCollider2D>().size = new Vector2(20, 1);
    }

    static T Asset<T>(GameStyle style, float left, float right, params GameObject[] prefabs) where T : ObstacleObject, new()
    {
        // Each call makes a new asset, and the params array becomes its prefab list as passed.
        T asset = ScriptableObject.CreateInstance<T>();
        asset.style = style;
        asset.LeftLimit = left;
        asset.RightLimit = right;
        asset.prefab = prefabs;
        return asset;
    }

    static Crackling Crackling(string name, float x, float y)
    {
        // Each piece holds its own blank sprite and the offset it is given.
        Crackling crackling = ScriptableObject.CreateInstance<Crackling>();
        crackling.sprite = Art(name);
        crackling.x = x;
        crackling.y = y;
        return crackling;
    }

    static Sprite Art(string name)
    {
        // Each call makes a new blank sprite identified only by its name.
        return new Sprite { name = name };
    }

    static AudioClip Clip(string name)
    {
        // Each call makes a new clip, so equal names do not mean a shared clip.
        return new AudioClip { name = name };
    }
}
