/*
 * Obstacle asset whose spawn chance falls with distance and whose interval is one over scroll
 * speed minus 0.05, placed at a random x between the limits.
 */
using UnityEngine;

[CreateAssetMenu(menuName = ("ObstacleObject/Bubble"))]
public class Bubble : ObstacleObject
{
    public override int PercentControl()
    {
        float meter = GameControl.instance.meters;

        // Tiers: meters under 100 give 90, 100 to under 1000 give 80, 1000 and up give 70.
        if (meter < 100f)
        {
            return 90;
        }
        else if (meter >= 100f && meter < 1000f)
        {
            return 80;
        }
        else
        {
            return 70;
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
            return ((1f / GameControl.instance.scrollspeed)-0.05f);
        }
        else
        {
            return -0.05f;
        }
    }
}
