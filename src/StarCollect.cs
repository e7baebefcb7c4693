/*
 * Handles a star pickup that adds 500 points, starts an invincibility buff, gives 50 health and
 * clears the dizzy and oiled states before destroying itself. It scrolls with the game and is
 * removed by the cleanup trigger or a style mismatch.
 */
using UnityEngine;

public class StarCollect : MonoBehaviour, ICollectable
{
    public AudioClip pop;
    private GameStyle style;
    private Rigidbody2D rb2d;
    private float score = 500;

    public void Collect()
    {
        GameControl.instance.score += score;

        InvincBuff invic = new InvincBuff();
        invic.Activate();

        PlayerController.instance.Hp += 50;

        PlayerController.instance.isDizzy = false;
        // Clearing isOiled matters because bubbles refuse to be collected while the player is
        // oiled.
        PlayerController.instance.isOiled = false;
        if (GameControl.instance.isSoundOn) AudioSource.PlayClipAtPoint(pop, transform.position);
        PopUpScoreController.instance.PopUp(transform.position, score.ToString());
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
