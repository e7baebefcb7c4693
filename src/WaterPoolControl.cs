using UnityEngine;

public class WaterPoolControl : MonoBehaviour, ICollectable
{
    //A flag to track whether the effect has been applied
    private bool isApplied = false;

    //A variable to store the physics2d of the object
    private Rigidbody2D rb2d;

    //Lava pool image
    public GameObject LavaPool;

    //Audio
    public AudioClip[] clip;

    #region result
    //An interface for collectable objects
    public void Collect()
    {
        //If the effect has not been applied yet
        if (!isApplied)
        {
            if (GameControl.instance.isSoundOn)
            {
                // Picks one of the clips at random; an empty clip array would throw here.
                AudioSource.PlayClipAtPoint(clip[Random.Range(0, clip.Length)], transform.position);
            }
            isApplied = true;

            // The pool is not destroyed on collection, so the flag alone limits it to one heal of
            // 25.
            PlayerController.instance.Hp += 25;
        }
    }
    #endregion

    #region codition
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
        // A demon crossing a water pool turns it into lava at the same spot.
        if (collision.tag == "Demon")
        {
            Instantiate(LavaPool, transform.position, Quaternion.identity);
            Destroy(gameObject);
        }
        else if (collision.gameObject.tag == "RubbishCollect")
        {
            Destroy(gameObject);
        }
    }
}
