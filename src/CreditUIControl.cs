/// <summary>
/// The Credits panel's screen, keeping UIScreenControl's empty Activate unchanged.
/// </summary>
public class CreditUIControl : UIScreenControl
{
}
