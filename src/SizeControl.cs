/*
 * Scales the object by the player's HP share: at full HP the scale is 1.0, or 0.5 in Pixel, and at
 * zero HP it is 0.4, or 0.2. Half HP gives 0.7, or 0.35 in Pixel.
 */
using UnityEngine;

public class SizeControl : MonoBehaviour
{
    void Update()
    {
        if(GameControl.instance.ActiveStyle != GameStyle.Pixel)
        {
            transform.localScale = new Vector2(.4f + (PlayerController.instance.Hp / Constant.MaxHP) * .6f, .4f + (PlayerController.instance.Hp / Constant.MaxHP) * .6f);
        }
        else
            transform.localScale = new Vector2(.2f + (PlayerController.instance.Hp / Constant.MaxHP) * .3f, .2f + (PlayerController.instance.Hp / Constant.MaxHP) * .3f);
    }
}
