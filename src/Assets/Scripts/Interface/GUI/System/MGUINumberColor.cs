/// <summary>
/// Цвет числа
/// </summary>
public enum MGUINumberColor
{
    /// <summary>
    /// Default is 0, the value used when no colour is set.
    /// </summary>
    Default,
    Red,
    Gray
}
