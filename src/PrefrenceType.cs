/// <summary>
/// Unassigned is the zero value, so a default field reads Unassigned.
/// </summary>
public enum PrefrenceType
{
    Unassigned,
    Race,
    Occupation,
    Alignment
}
