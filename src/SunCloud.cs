/*
 * Sun cloud obstacle with a 5 percent chance, a random x between the limits and an interval of one
 * over scroll speed.
 */
using UnityEngine;

[CreateAssetMenu(menuName = ("ObstacleObject/Cartoon/SunC"))]
public class SunCloud : ObstacleObject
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
        // Guards the division, so zero speed yields 0 instead of infinity.
        if (GameControl.instance.scrollspeed != 0f)
        {
            return ((1f / GameControl.instance.scrollspeed));
        }
        else
        {
            return 0f;
        }
    }
}
