/*
 * Runs a cartoon-style wind cloud that on first touch plays its sound, activates a WindCloudBuff,
 * shrinks to 80 percent and spawns a candy. It scrolls with the game and is removed by the cleanup
 * trigger or when the style leaves cartoon.
 */
using UnityEngine;

public class WindCloudTouch : MonoBehaviour, ICollectable
{

    private Rigidbody2D rb2d;
    public GameObject Candy;
    public AudioClip WindBlowSound;
    private bool isApplied;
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
        // Velocity is reset each physics step so the cloud tracks the current scroll speed.
        rb2d.velocity = new Vector2(0, GameControl.instance.scrollspeed);
    }

    public void Collect()
    {
        // The guard limits the buff and candy to one per cloud.
        if(!isApplied)
        {
            isApplied = true;
            if(GameControl.instance.isSoundOn)AudioSource.PlayClipAtPoint(WindBlowSound, transform.position);
            WindCloudBuff wind = new WindCloudBuff();
            wind.Activate();

            transform.localScale = new Vector2(transform.localScale.x * 0.8f, transform.localScale.y * 0.8f);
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
