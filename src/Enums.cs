/// <summary>
/// Holds Targets, an enum without members; values come from casts.
/// </summary>
public static class Enums
{
    public enum Targets
    {
    }
}
