/*
 * Sets up a hazard with a randomly chosen crack look and, on first collection, sends the player to
 * the bottom and sets their health to zero. It scrolls with the game and is removed by the cleanup
 * trigger or when the active style differs from its style field.
 */
using UnityEngine;

public class Crack : MonoBehaviour, ICollectable
{

    private Rigidbody2D rb2d;
    public Crackling[] crack;
    private CircleCollider2D collid;
    private SpriteRenderer spr;
    private GameStyle style;
    private bool isApplied;
    void Awake()
    {

        rb2d = GetComponent<Rigidbody2D>();
        collid = GetComponent<CircleCollider2D>();
        spr = GetComponent<SpriteRenderer>();

        // Random.Range with ints excludes crack.Length, so any entry can be picked; the array must
        // not be empty.
        Crackling crackling = crack[Random.Range(0, crack.Length)];
        spr.sprite = crackling.sprite;
        // The collider offset comes from the chosen crackling so the hit area matches the sprite.
        collid.offset = crackling.CollidOffset();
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
        rb2d.velocity = new Vector2(0,GameControl.instance.scrollspeed);
    }
    public void Collect()
    {
        // isApplied limits the reset to one time per crack.
        if(!isApplied)
        {
            PlayerController.instance.SetToBottom();
            PlayerController.instance.Hp = 0;
            isApplied = true;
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
