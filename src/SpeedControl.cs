/*
 * Runs one endless coroutine that sets GameControl.instance.scrollspeed from the distance. The
 * speed is 3 below 100 m, rises by 0.5 every 100 m up to 5, and becomes 5.5 once past 1000 m.
 * Between runs it holds the speed at 0 and clears its marks.
 */
using UnityEngine;

public class SpeedControl : MonoBehaviour
{
    //flag to separate speed of game
    private bool isSet1 = false, isSet2 = false;
    void Start()
    {
        StartCoroutine(SpeedUp());
    }

    private System.Collections.IEnumerator SpeedUp()
    {
        float nextmeters = GameControl.instance.meters;
        float interval = 100f;

        while (true)
        {
            if (!GameControl.instance.isGameStart)
            {
                GameControl.instance.scrollspeed = 0;
                // Clearing the flags and the next step lets the next run set the start speed, the
                // 100 m steps and the 1000 m speed again.
                isSet1 = false;
                isSet2 = false;
                nextmeters = 0;
            }
            while (GameControl.instance.isGameStart)
            {
                if (GameControl.instance.meters < 100)
                {
                    if (!isSet1)
                    {
                        GameControl.instance.scrollspeed = 3f;
                        isSet1 = true;
                    }
                }
                else if (GameControl.instance.meters > nextmeters && GameControl.instance.meters < 1000)
                {
                    // The steps run 3, 3.5, 4, 4.5, 5. At 5 the < 5 test fails, so the speed stays
                    // at 5 until 1000 m.
                    nextmeters = GameControl.instance.meters + interval;
                    if (GameControl.instance.scrollspeed < 5)
                    {
                        GameControl.instance.scrollspeed += 0.5f;
                    }
                }
                else if(GameControl.instance.meters > 1000 && !isSet2 && PlayerController.instance.ActBuff.Count == 0)
                {
                    // Past 1000 m this is tried each frame until ActBuff is empty; isSet2 then
                    // stops it from being set again.
                    GameControl.instance.scrollspeed = 5.5f;
                    isSet2 = true;
                }
                yield return null;
            }
            // This yield keeps the outer loop from spinning with no frame break while no run is
            // active.
            yield return null;
            
        }
    }
}
