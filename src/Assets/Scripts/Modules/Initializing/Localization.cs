using UnityEngine;

/// <summary>
/// локализация  
/// </summary>
public class Localization : MonoBehaviour 
{
    public string _welcome;                     //приветствие
    public string _welcomeEnd;                  //приветствие заключение    
    public string _playerName;                  //имя игрока
    //искомые и найденные сейвы
    public string[] _recordsNames;

    public static Localization _this;

	void Awake()
    {
        // The last instance to wake becomes the static reference, and Multilanguage destroys that
        // object on a language change.
        _this = this;
	}
}
