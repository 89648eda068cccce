/// <summary>
/// Bricks without a name here are stored by number in the content.
/// </summary>
public enum VallerexLegoType
{
    Cash,
    Bottles,
    Products
}
