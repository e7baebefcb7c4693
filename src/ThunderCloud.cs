/*
 * Thunder cloud obstacle with a 5 percent chance, a random x between the limits and an interval of
 * one over scroll speed.
 */
using UnityEngine;

[CreateAssetMenu(menuName = ("ObstacleObject/Cartoon/ThunderC"))]
public class ThunderCloud : ObstacleObject
{
    public override float Pos()
    {
        return Random.Range(LeftLimit, RightLimit);
    }

    public override int PercentControl()
    {
        return 5;
    }

    public override float SpawnTime()
    {
        // Speed 2 gives an interval of 0.5, and zero speed skips the division and gives 0.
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
