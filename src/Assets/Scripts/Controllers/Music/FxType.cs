/// <summary>
/// Тип звука
/// </summary>
public enum FxType
{
    /// <summary>
    /// Values start at 0 in declaration order: Framework is 0 and Dust is 1.
    /// </summary>
    Framework,          //звук окружения 
    Dust
}
