/*
 * Runs a portal bound to the real style: it lives only while the game is running with the real
 * style active. On first collection it awards 1000 points, shows a popup and switches to the
 * cartoon or pixel style with equal odds. Obstacles it touches are destroyed.
 */
using UnityEngine;

public class ClassicPortalControl : MonoBehaviour, ICollectable
{

    private Rigidbody2D rb2d;
    public AudioClip aud;
    private bool isApplied;
    private float score = 1000;

    void Awake()
    {
        rb2d = GetComponent<Rigidbody2D>();
    }
   
    // Update is called once per frame
    void Update()
    {
        if (!GameControl.instance.isGameStart || GameControl.instance.ActiveStyle != GameStyle.Real)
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
        // The isApplied flag keeps repeated Collect calls from stacking points or triggering a
        // second style change.
        if (!isApplied)
        {
            if (GameControl.instance.isSoundOn) AudioSource.PlayClipAtPoint(aud, transform.position, .5f);
            GameControl.instance.score += score;
            PopUpScoreController.instance.PopUp(transform.position, score.ToString());
            isApplied = true;
            // Integer Random.Range(0, 2) gives 0 or 1, so each target style has a one-in-two
            // chance.
            int changescene = Random.Range(0, 2);
            if (changescene == 0)
            {
                GameControl.instance.StyleController.StyleChange(GameStyle.Cartoon);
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
        // Checked independently of the cleanup tag, so obstacles are cleared on any contact.
        if (collision.gameObject.tag == "Obstacles")
        {
            Destroy(collision.gameObject);
        }
    }
}
