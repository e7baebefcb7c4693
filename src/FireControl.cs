/*
 * Handles a pixel-style fire hazard that scrolls with the game and is removed when the style
 * changes, the game stops or the cleanup trigger is hit. On first collection it plays a sound and
 * takes Constant.Heart from player health, but it stays in play afterwards.
 */
using UnityEngine;

public class FireControl : MonoBehaviour, ICollectable
{
    
    private Rigidbody2D rb2d;
    private bool isApplied;
    public AudioClip clip;
    private GameStyle style = GameStyle.Pixel;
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
        else if(!GameControl.instance.isGameStart)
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
        // isApplied keeps continued contact from draining health more than once.
        if(!isApplied)
        {
            if (GameControl.instance.isSoundOn) AudioSource.PlayClipAtPoint(clip, transform.position, .6f);
            isApplied = true;
            PlayerController.instance.Hp -= Constant.Heart;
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
