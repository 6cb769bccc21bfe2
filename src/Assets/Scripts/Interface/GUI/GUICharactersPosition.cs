/// <summary>
/// Положение персонажа на экране
/// </summary>
public enum GUICharactersPosition
{
    /// <summary>
    /// None is 0, the value a position field has before it is set.
    /// </summary>
    None,
    Right,
    Left
}
