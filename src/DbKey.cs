/// <summary>
/// Holds a single key, VallerexDB, which has the value 0.
/// </summary>
public enum DbKey
{
    VallerexDB
}
