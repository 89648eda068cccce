/// <summary>
/// The kind of content an opener reports: a game or a brick.
/// </summary>
public enum ContentType
{
    Game,
    Lego
}
