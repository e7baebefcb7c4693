/// <summary>
/// The three visual styles, stored on obstacle assets and passed to StyleChange.
/// </summary>
public enum GameStyle
{
    Real,
    Cartoon,
    Pixel
}
