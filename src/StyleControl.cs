using System.Collections;
using UnityEngine;

/// <summary>
/// Switches the world to a new style behind the style screen, then restarts the run's values for it.
/// </summary>
public class StyleControl : MonoBehaviour
{
    public float TransitionTime = 1f;

    public void StyleChange(GameStyle style)
    {
        StartCoroutine(Changing(style));
    }

    IEnumerator Changing(GameStyle style)
    {
        GameControl.instance.isChangingStyle = true;
        GameControl.instance.isFreeze = true;
        GameControl.instance.UIController.StyleUION();

        GameControl.instance.ActiveStyle = style;
        foreach (IStyleable item in GameControl.instance.StyleableObject)
        {
            item.StyleChange(style);
        }
        // Centred and stopped, so the Pixel lanes start from lane 3.
        PlayerController.instance.Centered();
        PlayerController.instance.VelocityToZero();

        yield return new WaitForSeconds(TransitionTime);

        GameControl.instance.UIController.StyleUIOFF();
        GameControl.instance.isChangingStyle = false;
        GameControl.instance.isFreeze = false;
        GameControl.instance.InitializeValueEveryTime();
    }
}
