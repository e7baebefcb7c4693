/*
 * Runs a cartoon-style thunder cloud that on first touch activates a ThunderBuff, plays a random
 * sound and spawns a candy. It does not shrink when touched. It scrolls with the game and is
 * removed by the cleanup trigger or when the style leaves cartoon.
 */
using UnityEngine;

public class ThunderCloudTouch : MonoBehaviour, ICollectable
{

    private Rigidbody2D rb2d;
    public GameObject Candy;
    private bool isApplied;
    public AudioClip[] clip;
    private GameStyle style = GameStyle.Cartoon;
    void Awake()
    {
        rb2d = GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void Update()
    {
        if (!(GameControl.instance.ActiveStyle == style))
        {
            Destroy(this.gameObject);
        }
    }

    private void FixedUpdate()
    {
        rb2d.velocity = new Vector2(0, GameControl.instance.scrollspeed);
    }

    public void Collect()
    {
        // isApplied keeps the buff from being activated again while the player stays in contact.
        if(!isApplied)
        {
            isApplied = true;
            ThunderBuff thunder = new ThunderBuff();
            thunder.Activate();

            if (GameControl.instance.isSoundOn) AudioSource.PlayClipAtPoint(clip[Random.Range(0, clip.Length)], transform.position,.6f);

            Instantiate(Candy, transform.position, Quaternion.identity);
        }
        
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "RubbishCollect")
        {
            Destroy(this.gameObject);
        }
    }
}
