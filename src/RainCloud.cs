/*
 * Rain cloud obstacle with a 10 percent chance, a random x between the limits, and an interval of
 * one over scroll speed less 0.02.
 */
using UnityEngine;

[CreateAssetMenu(menuName = ("ObstacleObject/Cartoon/RainC"))]
public class RainCloud : ObstacleObject
{
    public override float Pos()
    {
        return Random.Range(LeftLimit, RightLimit);
    }

    public override int PercentControl()
    {
        return 10;
    }

    public override float SpawnTime()
    {
        if (GameControl.instance.scrollspeed != 0)
        {
            // Speed 4 gives 0.25 - 0.02 = 0.23, while zero speed gives -0.02.
            return ((1f / GameControl.instance.scrollspeed) - 0.02f);
        }
        else
        {
            return -0.02f;
        }
    }
}
