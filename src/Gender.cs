/// <summary>
/// Gender whose zero and default value is unspecified.
/// </summary>
public enum Gender
{
    unspecified,
    male,
    female
}
