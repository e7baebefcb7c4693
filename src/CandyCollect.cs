/*
 * Candy moves down the screen at the game's scroll speed and goes away in one of three ways. It
 * disappears once the active style is no longer Cartoon or when it reaches the RubbishCollect
 * edge. When collected, it adds a tenth of MaxHug to the player's Hug and destroys itself.
 */
using UnityEngine;

/// <summary>
/// Candy dropped by the Cartoon clouds: each fills a tenth of the hug meter.
/// </summary>
public class CandyCollect : MonoBehaviour, ICollectable
{
    private Rigidbody2D rb2d;
    private GameStyle style = GameStyle.Cartoon;

    void Awake()
    {
        rb2d = GetComponent<Rigidbody2D>();
    }

    void Update()
    {
        if (!(GameControl.instance.ActiveStyle == style))
        {
            Destroy(this.gameObject);
        }
    }

    private void FixedUpdate()
    {
        // Each physics step overwrites the velocity, zeroing x and taking y from scrollspeed.
        rb2d.velocity = new Vector2(0, GameControl.instance.scrollspeed);
    }

    public void Collect()
    {
        PlayerController.instance.Hug += Constant.MaxHug / 10;
        Destroy(this.gameObject);
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "RubbishCollect")
        {
            Destroy(this.gameObject);
        }
    }
}
