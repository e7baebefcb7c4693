using UnityEngine;

public class Scroll : MonoBehaviour
{
    //Physics 2D
    private Rigidbody2D rb2d;

    public float Speed;
    // Start is called before the first frame update
    void Start()
    {
        rb2d = GetComponent<Rigidbody2D>();
    }

    private void FixedUpdate()
    {
        // The object stops dead while no run is active. During a run it moves at the world speed
        // times its own Speed factor.
        if (!GameControl.instance.isGameStart)
        {
            //Stop the dact if player are dead
            rb2d.velocity = Vector2.zero;
        }
        else
        {
            //Make things scroll
            rb2d.velocity = new Vector2(0, GameControl.instance.scrollspeed * Speed);
        }
    }
}
