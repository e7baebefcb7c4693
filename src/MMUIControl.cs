/// <summary>
/// The MainMenu panel's screen, keeping UIScreenControl's empty Activate unchanged.
/// </summary>
public class MMUIControl : UIScreenControl
{
}
