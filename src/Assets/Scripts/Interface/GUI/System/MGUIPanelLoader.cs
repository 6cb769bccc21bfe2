using UnityEngine;

/// <summary>
/// Загрузка панелей GUI сцены
/// </summary>
public class MGUIPanelLoader : MonoBehaviour
{
    //префабы панелей по MGUIPanels
    public GameObject[] panels;

    private static MGUIPanelLoader _this;

    void Awake()
    {
        _this = this;
    }

    void OnDestroy()
    {
        _this = null;
    }

    //создать панель сцены
    public static GameObject LoadPanel(MGUIPanels panel)
    {
        return (GameObject)Instantiate(_this.panels[(int)panel]);
    }
}
