using UnityEngine;
using UnityEngine.UI;
// A class to represent a lava pool effect
public class LavaPoolControl : MonoBehaviour, ICollectable
{


    //A flag to track whether the effect has been applied
    private bool isApplied = false;

    //A variable to store the physics2d of the object
    private Rigidbody2D rb2d;

    #region result
    //An interface for collectable objects
    public void Collect()
    {
        //If the effect has not been applied yet
        if (!isApplied)
        {
            //Set the flag to true
            isApplied = true;

            // Moves the player to the bottom before health is zeroed, so the game-over check in
            // GameControl sees the player already at the bottom.
            PlayerController.instance.SetToBottom();

            // Zero health is picked up by GameControl.Update on its next frame, which ends the
            // run.
            PlayerController.instance.Hp = 0;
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
        // Lava only exists in the pixel style, so any style change removes it.
        if (GameControl.instance.ActiveStyle != GameStyle.Pixel)
        {
            Destroy(gameObject);
        }
    }
    private void FixedUpdate()
    {
        // Keeps the pool moving with the world at the shared scroll speed, whatever velocity
        // physics gives it.
        rb2d.velocity = new Vector2(0, GameControl.instance.scrollspeed);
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
