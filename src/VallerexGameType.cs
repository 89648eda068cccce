/// <summary>
/// Five games; ScanScene casts page indices 0 to 4 into this enum.
/// </summary>
public enum VallerexGameType
{
    Tower,
    Basketball,
    Darts,
    Labyrinth,
    Runner
}
