/*
 * Drives a cartoon-style cloud that, when first touched, bounces the player away from its side,
 * adds 100 points, shrinks to 80 percent and drops a candy. The cloud itself stays in play until
 * the cleanup trigger or a style change removes it.
 */
using UnityEngine;

public class NormalCloudTouch : MonoBehaviour, ICollectable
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
        if(!(GameControl.instance.ActiveStyle == style))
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
        if(!isApplied)
        {
            isApplied = true;
            // A cloud to the right of the player pushes the player left, otherwise right; at equal
            // x the player bounces right.
            if(transform.position.x > PlayerController.instance.PosX())
            {
                StartCoroutine(PlayerController.instance.MoveController.BounceLeft());
            }
            else
            {
                StartCoroutine(PlayerController.instance.MoveController.BounceRight());
            }
            if (GameControl.instance.isSoundOn) AudioSource.PlayClipAtPoint(clip[Random.Range(0, clip.Length)], transform.position);
            // These points are added without a score popup.
            GameControl.instance.score += 100;

            // Shrinking multiplies the current scale, so 1 becomes 0.8; isApplied blocks a second
            // bounce.
            transform.localScale = new Vector2(transform.localScale.x * 0.8f, transform.localScale.y * 0.8f);
            Instantiate(Candy, transform.position, Quaternion.identity);
        }
        
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.gameObject.tag=="RubbishCollect")
        {
            Destroy(this.gameObject);
        }
    }
}
