/*
 * Handles an oil hazard that, when collected, plays a random sound, takes 10 health, activates a
 * BlackOilBuff and destroys itself. It scrolls with the game and is removed by the cleanup trigger
 * or when the active style differs from its style field.
 */
using UnityEngine;

public class OilTouch : MonoBehaviour, ICollectable
{

    public AudioClip[] sound;
    private Rigidbody2D rb2d;
    private GameStyle style;
    public void Collect()
    {
        // There is no isApplied flag here; the object is destroyed at the end of the call instead.
        if (GameControl.instance.isSoundOn) AudioSource.PlayClipAtPoint(sound[Random.Range(0, sound.Length)], transform.position);
        PlayerController.instance.Hp -= 10;
        BlackOilBuff black = new BlackOilBuff();
        black.Activate();
        Destroy(this.gameObject);
    }

    void Start()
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
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "RubbishCollect")
        {
            Destroy(this.gameObject);
        }
    }
}
