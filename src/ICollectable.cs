/// <summary>
/// Every pickup and hazard; CollideControl calls Collect when the player touches it.
/// </summary>
public interface ICollectable
{
    void Collect();
}
