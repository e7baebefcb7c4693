/*
 * Crack obstacle with a flat 5 percent chance, a random x between the limits and an interval of
 * one over scroll speed.
 */
using UnityEngine;

[CreateAssetMenu(menuName = ("ObstacleObject/Crack"))]
public class CrackObject : ObstacleObject
{
    public override int PercentControl()
    {
        return 5;
    }
    public override float Pos()
    {
        return Random.Range(LeftLimit, RightLimit);
    }

    public override float SpawnTime()
    {
        // Guards the division, so zero speed yields 0 instead of infinity.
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
