/// <summary>
/// The StyleScreen panel's screen, keeping UIScreenControl's empty Activate unchanged.
/// </summary>
public class StyleUIControl : UIScreenControl
{
}
