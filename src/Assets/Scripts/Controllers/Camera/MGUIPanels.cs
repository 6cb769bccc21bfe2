/// <summary>
/// Панели
/// </summary>
public enum MGUIPanels
{
    /// <summary>
    /// Members take the integer values 0 to 11 in declared order, so reordering them changes any
    /// value stored as a number.
    /// </summary>
    Menu,
    Options,
    ExitToMenu,
    QuestionExit,
    RestartLevel,
    TimeOver,
    Congratulations,
    Profile,
    ProfileRemove,
    Scores,
    SelectGameMode,
    OptionsMultilanguage
}
