using UnityEngine.UI;

/// <summary>
/// The game-over screen: the run's score and meters beside both bests.
/// </summary>
public class GGUIControl : UIScreenControl
{
    public Text Score;
    public Text Meters;
    public Text BestScore;
    public Text BestMeters;

    public override void Activate()
    {
        Score.text = GameControl.instance.score.ToString("0");
        Meters.text = GameControl.instance.meters.ToString("0") + " m";
        BestScore.text = GameControl.instance.BestScore.ToString("0");
        BestMeters.text = GameControl.instance.BestMeters.ToString("0") + " m";
    }
}
