/// <summary>
/// Shared constants: Heart and the maximum HP, MP and Hug values.
/// </summary>
public static class Constant
{
    public const float Heart = 6.25f;

    public const float MaxHP = 100f;
    public const float MaxMP = 100f;
    public const float MaxHug = 1000f;
}
