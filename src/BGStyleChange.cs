/*
 * Shows the background objects that match the active game style. On Awake it adds itself to
 * GameControl's list of styleable objects, so later style switches call StyleChange, and then
 * applies the current style at once.
 */
using UnityEngine;

public class BGStyleChange : MonoBehaviour, IStyleable
{
    IStyleable bg;

    public GameObject real1, real2, cartoon, cartoon2, pixel;

    private void Awake()
    {
        // GetComponent<IStyleable>() returns the first IStyleable on this GameObject, which is
        // this component unless another one sits on the same object.
        bg = GetComponent<IStyleable>();
        GameControl.instance.StyleableObject.Add(bg);
        StyleChange(GameControl.instance.ActiveStyle);
    }

    public void StyleChange(GameStyle style)
    {
        if (style == GameStyle.Cartoon)
        {
            real1.SetActive(false);
            real2.SetActive(false);
            cartoon.SetActive(true);
            cartoon2.SetActive(true);
            pixel.SetActive(false);
        }
        else if (style == GameStyle.Pixel)
        {
            real1.SetActive(false);
            real2.SetActive(false);
            cartoon.SetActive(false);
            cartoon2.SetActive(false);
            pixel.SetActive(true);
        }
        else
        {
            // Any style other than Cartoon or Pixel, Real included, shows the two real objects and
            // hides the rest.
            real1.SetActive(true);
            real2.SetActive(true);
            cartoon.SetActive(false);
            cartoon2.SetActive(false);
            pixel.SetActive(false);
        }
    }
}
