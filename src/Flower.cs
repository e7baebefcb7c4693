/*
 * Flower obstacle with a 10 percent chance and an interval of one over scroll speed, or 0 when
 * speed is zero.
 */
using UnityEngine;

[CreateAssetMenu(menuName = ("ObstacleObject/Pixel/Flower"))]
public class Flower : ObstacleObject
{
    public override float Pos()
    {
        // Integer Random.Range excludes 6, so the Grid gets 1 to 5.
        return (new Grid(Random.Range(1, 6))).pos;
    }
    public override int PercentControl()
    {
        return 10;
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
