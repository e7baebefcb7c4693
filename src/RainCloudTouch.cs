/*
 * Runs a cartoon-style rain cloud that on first touch gives the player 20 health, plays a random
 * sound, shrinks to 80 percent and spawns a candy. It scrolls with the game and is removed by the
 * cleanup trigger or when the style leaves cartoon.
 */
using UnityEngine;

public class RainCloudTouch : MonoBehaviour, ICollectable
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
        // isApplied makes the heal happen once per cloud even though the cloud stays in play after
        // being touched.
        if(!isApplied)
        {
            isApplied = true;
            PlayerController.instance.Hp += 20;
            if (GameControl.instance.isSoundOn) AudioSource.PlayClipAtPoint(clip[Random.Range(0, clip.Length)], transform.position,0.8f);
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
