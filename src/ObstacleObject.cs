/*
 * Base asset for obstacles that holds prefabs, an x range and a style, while subclasses supply the
 * chance, interval and position.
 */
using UnityEngine;

public abstract class ObstacleObject : ScriptableObject
{
    public GameObject[] prefab;
    public float LeftLimit;
    public float RightLimit;

    public GameStyle style;


    public abstract int PercentControl();
    public abstract float SpawnTime();
    public abstract float Pos();

    //0%~100%
    public bool RNGTest()
    {
        // The first PercentControl() of 100 slots hold 1, so a value of 90 makes picks 0 to 89
        // return true.
        int[] result = new int[100];
        for(int i = 0; i < result.Length; i++)
        {
            if (i<PercentControl())
            {
                result[i] = 1;
            }
            else
            {
                result[i] = 0;
            }
        }
        int rnd = Random.Range(0,result.Length);
        if (result[rnd] == 1)
        {
            return true;
        }
        else
        {
            return false;
        }
    }
}
