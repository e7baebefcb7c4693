/// <summary>
/// Implemented by objects that update themselves for a given GameStyle.
/// </summary>
public interface IStyleable
{
    void StyleChange(GameStyle style);
}
