/*
 * Runs a portal that spins, scrolls with the game and, on its first collection, clears the
 * cartoon-done flag and awards 1000 points. It then asks the style controller to switch from the
 * cartoon style to either the real or the pixel style. It removes itself once the game is not
 * running or the active style is no longer cartoon, and it destroys any obstacle it touches.
 */
using UnityEngine;

public class CartoonPortalControl : MonoBehaviour, ICollectable
{

    private Rigidbody2D rb2d;
    public AudioClip aud;
    private bool isApplied;
    private float score=1000;

    void Awake()
    {
        rb2d = GetComponent<Rigidbody2D>();
    }
 
    // Update is called once per frame
    void Update()
    {
        // Rotates one degree about z per frame, so spin speed depends on frame rate.
        transform.Rotate(new Vector3(0, 0, 1));
        if(!GameControl.instance.isGameStart || GameControl.instance.ActiveStyle!=GameStyle.Cartoon)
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
        // isApplied makes the reward and style switch happen once even if Collect is called again
        // before the portal is gone.
        if(!isApplied)
        {
            if (GameControl.instance.isCartoonDone)
            {
                GameControl.instance.isCartoonDone = false;
            }
            if(GameControl.instance.isSoundOn)AudioSource.PlayClipAtPoint(aud, transform.position,.5f);
            GameControl.instance.score += score;
            PopUpScoreController.instance.PopUp(transform.position, score.ToString());
            isApplied = true;
            // Integer Random.Range(0, 2) yields 0 or 1, giving an even chance of real or pixel.
            int changescreen = Random.Range(0, 2);
            if(changescreen==0)
            {
                GameControl.instance.StyleController.StyleChange(GameStyle.Real);
            }
            else
            {
                GameControl.instance.StyleController.StyleChange(GameStyle.Pixel);
            }
        }
        
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "RubbishCollect")
        {
            Destroy(this.gameObject);
        }
        // Not an else branch, so both tags are checked on every contact.
        if (collision.gameObject.tag == "Obstacles")
        {
            Destroy(collision.gameObject);
        }
    }
}
