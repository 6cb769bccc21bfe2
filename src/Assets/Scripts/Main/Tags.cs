/// <summary>
/// Теги объектов сцены
/// </summary>
public static class Tags
{
    public const string BalanceMission = "BalanceMission";
    public const string CameraGUI = "CameraGUI";
}
