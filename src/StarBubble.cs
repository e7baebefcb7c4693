/*
 * Star obstacle with a small chance that grows with distance, a random x and an interval of one
 * over scroll speed.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "ObstacleObject/StarBubble")]
public class StarBubble : ObstacleObject
{
    public override int PercentControl()
    {
        float meter = GameControl.instance.meters;

        // Meters under 100 give 2, 100 to under 1000 give 3, 1000 and up give 4.
        if (meter < 100f)
        {
            return 2;
        }
        else if (meter >= 100f && meter < 1000f)
        {
            return 3;
        }
        else
        {
            return 4;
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
            return ((1f / GameControl.instance.scrollspeed));
        }
        else
        {
            return 0f;
        }
    }
}
