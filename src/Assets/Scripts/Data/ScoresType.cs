/// <summary>
/// ScoresType
/// </summary>
public enum ScoresType
{
    /// <summary>
    /// The trailing numbers match the implicit values, and they stay correct only if the order
    /// never changes.
    /// </summary>
    None,           //0 - нет
    Level,          //1 - уровень
    FreeGoods,      //2 - свободные товары
    FastGame,       //3 - быстрая игра
    FreeTime,       //4 - свободное время
    NewCalcLevel,   //5 - новый расчёт уровень
    NewCalcGlobal,  //6 - новый расчет глобал
    NewCalcLevelNoTime, //7 - новый расчёт уровень без времени
    NewCalcGlobalNoTime, //8 - новый расчёт глобал без времени
    Global //9 - глобал
}
