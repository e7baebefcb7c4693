/*
 * A Pixel-style treasure that scrolls with the world and gives 10000 points once when collected.
 */
using UnityEngine;

public class TreasureCollect : MonoBehaviour, ICollectable
{
    //Physic2D
    private Rigidbody2D rb2d;

    //Flag
    private bool isApplied;

    //Audio
    public AudioClip clip;

    //style
    private GameStyle style = GameStyle.Pixel;

    //Score earn
    private float score = 10000;

    private void Awake()
    {
        rb2d = GetComponent<Rigidbody2D>();
    }
    private void Update()
    {
        // The treasure removes itself when the style leaves Pixel or no run is active, so none
        // carry over into another style or run.
        if(GameControl.instance.ActiveStyle != style)
        {
            Destroy(gameObject);
        }
        else if (!GameControl.instance.isGameStart)
        {
            Destroy(gameObject);
        }
    }
    private void FixedUpdate()
    {
        rb2d.velocity = new Vector2(0, GameControl.instance.scrollspeed);
    }
    #region result
    public void Collect()
    {
        if (!isApplied)
        {
            if (GameControl.instance.isSoundOn)
            {
                AudioSource.PlayClipAtPoint(clip, transform.position);
            }
            // isApplied is set before the deferred Destroy, so a second Collect in the same frame
            // adds nothing.
            isApplied = true;

            GameControl.instance.score += score;
            PopUpScoreController.instance.PopUp(transform.position, score.ToString());

            Destroy(gameObject);
        }
    }
    #endregion
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "RubbishCollect")
        {
            Destroy(gameObject);
        }
    }
}
