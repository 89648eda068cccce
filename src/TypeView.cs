/// <summary>
/// Two ways of showing an image: as an icon or as a background.
/// </summary>
public enum TypeView
{
    Icon,
    Background
}
