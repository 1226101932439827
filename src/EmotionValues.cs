/// <summary>
/// Top-level three-state emotion enum, separate from CustomerBehavior's nested four-value one.
/// </summary>
public enum emotionValues
{
    happy,
    low,
    worst
}
