/*
 * Oil obstacle whose chance rises with distance and whose interval is one over scroll speed minus
 * 0.02.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "ObstacleObject/OilBubble")]
public class OilPuddle : ObstacleObject
{
    public override int PercentControl()
    {
        float meter = GameControl.instance.meters;

        // Meters under 100 give 20, 100 to under 1000 give 30, 1000 and up give 40.
        if (meter < 100f)
        {
            return 20;
        }
        else if (meter >= 100f && meter < 1000f)
        {
            return 30;
        }
        else
        {
            return 40;
        }
    }

    public override float Pos()
    {
        return Random.Range(LeftLimit, RightLimit);
    }

    public override float SpawnTime()
    {
        if (GameControl.instance.scrollspeed != 0)
        {
            return ((1f / GameControl.instance.scrollspeed) - 0.02f);
        }
        else
        {
            // Zero speed returns a fixed interval instead of dividing.
            return 0.2657143f;
        }
    }
}
