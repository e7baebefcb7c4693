using UnityEngine.UI;

/// <summary>
/// The HUD: score, meters, HP, and the style's own meter (MP in Pixel, hug in Cartoon).
/// </summary>
public class PlayUIControl : UIScreenControl
{
    public Text Score;
    public Text Meters;
    public Text Hp;
    public Text StyleMeter;

    private void Update()
    {
        Score.text = GameControl.instance.score.ToString("0");
        Meters.text = GameControl.instance.meters.ToString("0") + " m";
        Hp.text = PlayerController.instance.Hp.ToString("0");

        if (GameControl.instance.ActiveStyle == GameStyle.Pixel)
        {
            StyleMeter.text = "MP " + PlayerController.instance.Mp.ToString("0");
        }
        else if (GameControl.instance.ActiveStyle == GameStyle.Cartoon)
        {
            StyleMeter.text = "Hug " + PlayerController.instance.Hug.ToString("0") + "/" + Constant.MaxHug;
        }
        else
        {
            StyleMeter.text = "";
        }
    }
}
