/// <summary>
/// Лица персонажей
/// </summary>
public enum Faces
{
    /// <summary>
    /// None is 0 and is the value of any Faces field that was never assigned.
    /// </summary>
    None,
    Director,
    Girl,
    GirlAngry,
    GirlWonder,
    Banker,
    BankerAngry,
    BankerWonder,
    BankerSarcasm,
    Worker
}
