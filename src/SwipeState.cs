/// <summary>
/// none is the zero value, so a fresh field reads none.
/// </summary>
public enum SwipeState
{
    none,
    right,
    left,
    up
}
