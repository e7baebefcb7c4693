/*
 * Exposes whether this object currently overlaps an obstacle, and destroys itself once the game is
 * no longer running.
 */
using UnityEngine;

public class OverLapCheck : MonoBehaviour
{
    public bool isOverlap;
    // Update is called once per frame
    void Update()
    {
        if(!GameControl.instance.isGameStart)
        {
            Destroy(this.gameObject);
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.tag=="Obstacles")
        {
            isOverlap = true;

        }
    }
    private void OnTriggerExit2D(Collider2D collision)
    {
        // Any collider leaving clears the flag, not only obstacles.
        isOverlap = false;

    }
}
