/// <summary>
/// The HowToPlay panel's screen, keeping UIScreenControl's empty Activate unchanged.
/// </summary>
public class TutorUIControl : UIScreenControl
{
}
