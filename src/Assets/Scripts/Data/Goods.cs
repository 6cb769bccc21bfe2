/// <summary>
/// Товары
/// </summary>
public enum Goods
{
    /// <summary>
    /// None is 0, the value of any Goods field that was never set.
    /// </summary>
    None,
    Cash,
    Wood,
    Stone,
    Water,
}
