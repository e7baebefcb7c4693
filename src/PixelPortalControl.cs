/*
 * A Pixel-style pickup that scrolls with the world. When collected, it gives 1000 points and
 * switches the style at random to Real or Cartoon.
 */
using UnityEngine;

public class PixelPortalControl : MonoBehaviour, ICollectable
{
    //Physic2D
    private Rigidbody2D rb2d;

    //Audio
    public AudioClip aud;

    //Flag
    private bool isApplied = false;

    //Score
    private float score = 1000;
    #region result
    public void Collect()
    {
        // isApplied makes the points and the switch happen once, even if Collect is called again.
        if (!isApplied)
        {
            if (GameControl.instance.isSoundOn)
            {
                AudioSource.PlayClipAtPoint(aud, transform.position, 0.5f);
            }

            GameControl.instance.score += score;
            PopUpScoreController.instance.PopUp(transform.position, score.ToString());

            isApplied = true;
            // Range with int arguments excludes the top value, so rng is 0 or 1, an even split.
            int rng = Random.Range(0, 2);

            if(rng == 0)
            {
                GameControl.instance.StyleController.StyleChange(GameStyle.Real);
            }
            else
            {
                GameControl.instance.StyleController.StyleChange(GameStyle.Cartoon);
            }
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
        // After the switch the style is no longer Pixel, so the portal removes itself on the next
        // frame.
        if (!GameControl.instance.isGameStart || GameControl.instance.ActiveStyle != GameStyle.Pixel)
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
        if (collision.gameObject.tag == "Obstacles")
        {
            Destroy(collision.gameObject);
        }
    }
}
