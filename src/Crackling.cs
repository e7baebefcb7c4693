/*
 * Sprite asset with an x, y offset that CollidOffset returns as a Vector2.
 */
using UnityEngine;

[CreateAssetMenu(menuName = ("ObstacleObject/Classic/Crack"))]
public class Crackling : ScriptableObject
{
    public Sprite sprite;
    public float x;
    public float y;
    public Vector2 CollidOffset()
    {
        return new Vector2(x,y);
    }
}
