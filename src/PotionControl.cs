using UnityEngine;

// A class to represent a potion effect
public class PotionControl : MonoBehaviour, ICollectable
{

    //A flag to track whether the effect has been applied
    private bool isApplied = false;

    //Audio
    public AudioClip clip;
    //A variable to store the physics2d of the object
    private Rigidbody2D rb2d;

    #region result
    //An interface for collectable objects
    public void Collect()
    {
        //If the effect has not been applied yet
        if (!isApplied)
        {
            if (GameControl.instance.isSoundOn)
            {
                AudioSource.PlayClipAtPoint(clip, transform.position);
            }
            // Mp gets a plain +25 here; any upper limit is left to PlayerController.
            PlayerController.instance.Mp += 25;
            // Destroying the object at once is what stops a second collection, since isApplied is
            // never set.
            Destroy(gameObject);
        }
    }
    #endregion
    #region condition
    private void Awake()
    {
        rb2d = GetComponent<Rigidbody2D>();
    }
    private void Update()
    {
        if (GameControl.instance.ActiveStyle != GameStyle.Pixel)
        {
            Destroy(gameObject);
        }
    }
    private void FixedUpdate()
    {
        rb2d.velocity = new Vector2(0, GameControl.instance.scrollspeed);
    }
    #endregion

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "RubbishCollect")
        {
            Destroy(gameObject);
        }
    }
}
