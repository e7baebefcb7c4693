/*
 * Moves the object one lane left or right for each new touch while the game runs. The side is
 * chosen by whether the touch lies past x 180 pixels, and dizziness swaps the sides. Lanes are
 * numbered 1 to 5 through PlayerController.isOnGrid and turned into an x position by Grid.
 */
using UnityEngine;

public class Move : MonoBehaviour
{
    private void Update()
    {
        if (GameControl.instance.isGameStart)
        {
            Touch[] myTouches = Input.touches;

            for (int i = 0; i < Input.touchCount; i++)
            {
                // isOnGrid is updated only in PlayerController's Update, so two touches on the
                // same side in one frame both aim at the same lane and move the object just once.
                if (myTouches[i].phase == TouchPhase.Began)
                {
                    if(!PlayerController.instance.isDizzy)
                    {
                        // For example, a touch at x 200 from lane 3 goes to lane 4, or to lane 2
                        // while dizzy.
                        if (myTouches[i].position.x > 180)
                        {
                            MoveTo(PlayerController.instance.isOnGrid + 1);
                        }
                        else
                        {
                            MoveTo(PlayerController.instance.isOnGrid - 1);
                        }
                    }
                    else
                    {
                        if (myTouches[i].position.x < 180)
                        {
                            MoveTo(PlayerController.instance.isOnGrid + 1);
                        }
                        else
                        {
                            MoveTo(PlayerController.instance.isOnGrid - 1);
                        }
                    }
                }
            }
        }
    }

    void MoveTo(int x)
    {
        // A target outside 1 to 5 is ignored, so a right touch in lane 5 leaves the object there;
        // y is never changed.
        if(x >= 1 && x <= 5)
        {
            Vector2 pos = new Vector2(new Grid(x).pos, transform.position.y);
            transform.position = pos;
        }
    }
}
