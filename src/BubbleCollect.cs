/*
 * Moves a collectable bubble with the scroll speed minus a random offset, and removes it when the
 * active style stops matching its style field. On collection it adds score and health, unless the
 * player is oiled. When two bubbles overlap, the one with the smaller vertical velocity destroys
 * the other.
 */
using UnityEngine;

public class BubbleCollect : MonoBehaviour, ICollectable
{

    private Rigidbody2D rb2d;
    public AudioClip aud;
    private GameStyle style;
    private float RandomValue;
    private float score=100;

    void Awake()
    {
        rb2d = GetComponent<Rigidbody2D>();
    }
    void Start()
    {
        Gen();

    }
    void Gen()
    {
        // Random.Range with ints excludes the upper bound, so a is 0, 1 or 2 and each offset (0.1,
        // 0.5, 1) is equally likely.
        int a = Random.Range(0, 3);
        if (a == 0)
            RandomValue = 0.1f;
        else if (a == 1)
            RandomValue = 0.5f;
        else
            RandomValue = 1f;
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
        // Velocity is rewritten every physics step, so the bubble follows changes to scrollspeed;
        // for example, with scrollspeed -2 and offset 0.5 it moves at -2.5.
        rb2d.velocity = new Vector2(0, GameControl.instance.scrollspeed - RandomValue);
    }
    public void Collect()
    {
        // While the player is oiled the call does nothing and the bubble stays in play.
        if (!PlayerController.instance.isOiled) 
        {
            GameControl.instance.score += score;
            PlayerController.instance.Hp += 15;
            if(GameControl.instance.isSoundOn)AudioSource.PlayClipAtPoint(aud, transform.position, 1f);
            PopUpScoreController.instance.PopUp(transform.position, score.ToString());
            Destroy(this.gameObject);
        }
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "RubbishCollect")
        {
            Destroy(this.gameObject);
        }
        else if(collision.GetComponent<BubbleCollect>() != null)
        {
            // Both bubbles receive this trigger, so only the one with the smaller y velocity
            // destroys the other; equal velocities destroy neither.
            if (rb2d.velocity.y < collision.GetComponent<BubbleCollect>().rb2d.velocity.y )
            {
                Destroy(collision.gameObject);
            }
        }
    }
}
