/*
 * Fits the player's BoxCollider2D to the active style and handles trigger contacts. Start applies
 * the style's box, and Update applies it again whenever GameControl's ActiveStyle differs from the
 * cached copy. OnTriggerEnter2D resets the player on "Dwall" contacts and collects ICollectable
 * objects, and invincibility limits which of them are collected.
 */
using UnityEngine;

public class CollideControl : MonoBehaviour
{
    public AudioClip aud;
    public AudioClip lava;

    private BoxCollider2D boxCollid;
    /// <summary>
    /// This is a cached copy of the style, compared every frame so that ChangeCollid runs only on a
    /// change.
    /// </summary>
    private GameStyle style;

    private void Awake()
    {
        boxCollid = GetComponent<BoxCollider2D>();
    }

    private void Start()
    {
        style = GameControl.instance.ActiveStyle;
        ChangeCollid();
    }

    private void Update()
    {
        if(style != GameControl.instance.ActiveStyle)
        {
            style = GameControl.instance.ActiveStyle;
            ChangeCollid();
        }
    }

    void ChangeCollid()
    {
        Vector2 fullSize = new Vector2(0.75f, 0.86f);
        // lilSize is fullSize times 5/3 on both axes: 0.75 × 5/3 = 1.25 and 0.86 × 5/3 ≈ 1.4333.
        Vector2 lilSize = new Vector2(1.25f, 1.4333333f);

        if(GameControl.instance.ActiveStyle == GameStyle.Real)
        {
            boxCollid.size = fullSize;
            // Real also shifts the box 0.25 down, while Cartoon keeps it centred.
            boxCollid.offset = new Vector2(0, -0.25f);
        }
        else if (GameControl.instance.ActiveStyle == GameStyle.Cartoon)
        {
            boxCollid.size = fullSize;
            boxCollid.offset = new Vector2(0, 0f);
        }
        else
        {
            // Every style other than Real and Cartoon, Pixel included, gets the larger centred
            // box.
            boxCollid.size = lilSize;
            boxCollid.offset = new Vector2(0, 0f);
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        // A "Dwall" touch resets the player upright, stopped and kinematic (gravity off) at y 6.7,
        // the same height BeginTheGame drops from.
        if(collision.tag == "Dwall")
        {
            transform.rotation = Quaternion.identity;
            PlayerController.instance.GravityOff();
            PlayerController.instance.VelocityToZero();
            transform.position = new Vector2(0f, 6.7f);
        }

        // col is non-null only when the touched object carries an ICollectable; the Dwall check
        // above runs regardless, so an object can get both treatments.
        var col = collision.GetComponent<ICollectable>();

        // When not invincible, every collectable is collected, and a sound plays only for a Crack
        // or a LavaPoolControl, and only if sound is on.
        if (col != null && !PlayerController.instance.isInvinc)
        {
            col.Collect();

            if (collision.GetComponent<Crack>() != null)
            {
                if(GameControl.instance.isSoundOn)
                    AudioSource.PlayClipAtPoint(aud, transform.position);
            }
            else if (collision.GetComponent<LavaPoolControl>() != null)
            {
                if (GameControl.instance.isSoundOn)
                {
                    Debug.Log("CALLED");
                    AudioSource.PlayClipAtPoint(lava, transform.position, 1f);
                }
            }
        }
        else if (col != null && PlayerController.instance.isInvinc)
        {
            // While invincible, only bubbles, stars and classic portals are collected; any other
            // collectable is passed through untouched.
            if(collision.GetComponent<BubbleCollect>() != null || collision.GetComponent<StarCollect>() != null || collision.GetComponent<ClassicPortalControl>() != null)
            {
                col.Collect();
            }
        }
    }
}
