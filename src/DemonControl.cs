/*
 * Controls a boss that is reused by enabling and disabling rather than destroyed. Each enable
 * resets health to 1000, centres it, growls and starts footprint and teleport coroutines. Water
 * bullets cost it 10 health each, and a slider shows the remaining fraction. At zero health it
 * spawns a treasure and a portal if the game is running, then deactivates, which also ends its
 * coroutines. It also deactivates when the style leaves pixel or when it touches a special
 * collectable.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class DemonControl : MonoBehaviour
{

    private Rigidbody2D rb2d;

    private SpriteRenderer spr;

    public GameObject FootPrint;
    public GameObject Portal;
    public GameObject Treasure;
    public GameObject Container;
    public AudioClip[] growl;
    private bool isDestroy;
    public GameObject slide;
    private Slider slider;
    private GameStyle style = GameStyle.Pixel;
    public float Hp = 1000;
    void Awake()
    {
        rb2d = GetComponent<Rigidbody2D>();
        spr = GetComponent<SpriteRenderer>();
        slider = slide.GetComponent<Slider>();
    }
   /// <summary>
   /// Flashes the sprite to half transparency for 0.05 seconds as hit feedback.
   /// </summary>
   IEnumerator Hit()
    {
        Color hit = new Color(1, 1, 1, .5f);
        spr.color = hit;
        yield return new WaitForSeconds(.05f);
        Color origin = new Color(1, 1, 1, 1);
        spr.color = origin;
    }
    void OnEnable()
    {
        StartCoroutine(Hit());
        isDestroy = false;
        // Health must be reset here because the object is reused after being deactivated at zero
        // health.
        Hp = 1000;
        Centered();
        if (GameControl.instance.isSoundOn) AudioSource.PlayClipAtPoint(growl[Random.Range(0, growl.Length)], transform.position);
        StartCoroutine(SpawnFootPrint());
        StartCoroutine(RandomMovement());

    }
    void Centered()
    {
        transform.position = new Vector2(0, -3.5f);
    }
    // Update is called once per frame
    void Update()
    {
       
            // Normalises health for the slider: 1000 gives 1, 500 gives 0.5.
            slider.value = Hp / 1000;
        if(!(GameControl.instance.ActiveStyle == style))
        {
            gameObject.SetActive(false);
        }
        // isDestroy ensures the treasure and portal are spawned once per life even if Update runs
        // again before deactivation takes effect.
        if (Hp <= 0 && !isDestroy)
        {
            isDestroy = true;
            if(GameControl.instance.isGameStart)  {
                Vector2 pos = transform.position;
                pos.y += 1.5f;
                Instantiate(Treasure, pos, Quaternion.identity);
                Instantiate(Portal, transform.position, Quaternion.identity);
            }
         
            gameObject.SetActive(false);
        }
    }

    void FixedUpdate()
    {
        if(GameControl.instance.isGameStart)
        {
            rb2d.velocity = new Vector2(0, 0);
        }
        else
        {
            // Before the game starts the demon slides down at 3 units per second; during play it
            // stays still.
            rb2d.velocity = new Vector2(0, -3.0f);
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.gameObject.tag=="SpecialCollect")
        {
            gameObject.SetActive(false);
        }
        else if(collision.gameObject.tag=="WaterBullet")
        {
            StartCoroutine(Hit());
            Destroy(collision.gameObject);
            // At 10 per bullet, 100 hits bring full health to zero.
            Hp = Hp - 10;
        }
    }

    /// <summary>
    /// sec counts footprints at 0.5 each: on the 20th iteration it reaches 10, so the loop waits 5
    /// seconds, growls and restarts the count before placing that footprint.
    /// </summary>
    IEnumerator SpawnFootPrint()
    {
        float sec = 0.0f;
        while(Hp>0)
        {
            if(GameControl.instance.isGameStart)
            {
                sec += 0.5f;
                if (sec >= 10)
                {
                    yield return new WaitForSeconds(5);
                    if (GameControl.instance.isSoundOn) AudioSource.PlayClipAtPoint(growl[Random.Range(0, growl.Length)], transform.position);
                    sec = 0;
                }


                GameObject footprint = Instantiate(FootPrint, new Vector3(transform.position.x, transform.position.y + 0.4f, 0), Quaternion.identity);
                // Parenting under Container makes the footprints follow Container's transform.
                footprint.transform.SetParent(Container.transform);
                yield return new WaitForSeconds(0.5f);

            }
            else
            {
                // When the game is not running the count resets, so the growl pause comes only
                // after 20 footprints in a row.
                sec = 0;
            }

                yield return null;
        }
    }

    IEnumerator RandomMovement()
    {
        yield return new WaitForSeconds(3);
        while(Hp>0)
        {
            if(GameControl.instance.isGameStart)
            {
                // Integer Random.Range(1, 6) picks an index from 1 to 5; the demon jumps to that
                // Grid position's x while keeping its y.
                Vector3 newpos = new Vector3(new Grid(Random.Range(1, 6)).pos, transform.position.y, 0);
                transform.position = newpos;
                yield return new WaitForSeconds(5);
            }
            yield return null;
        }
    }
}
