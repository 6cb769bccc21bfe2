using UnityEngine;

/// <summary>
/// Сохранённые данные игрока (PlayerPrefs)
/// </summary>
public static class Profile
{
    //ключи сохранения
    public enum Keys
    {
        MultilanguageShowSelectScene,   //выбор языка уже показан
        MultilanguageTicLang,           //выбранный язык
        ResolutionWidth,                //разрешение экрана
        ResolutionHeight,
        FullScreen,
        GameModeNoTime,                 //режим игры без времени
        GameModeFirstOpenPanel,         //панель режима игры уже открывалась
        FirstShowHistory,               //история уже показана
        FirstShowHistorySelectLevel,    //история выбора уровня уже показана
        FirstShowOverFastHistory,       //финал за все уровни на эксперта уже показан
        PlayerScores,                   //очки игрока за все уровни
        LevelOpen,                      //линии: значение на каждый уровень
        LevelEnd,
        LevelFastEnd,
        LevelScores
    }

    //уровней в линии
    public const int LEVELS = 40;
    //ключ имени профиля
    private const string NAME = "ProfileName";

    //один профиль
    public static int ActiveProfile { get { return 0; } }

    //имя профиля, по умолчанию имя игрока из локализации
    public static string GetName(int id)
    {
        // Always looked up under id 0 by the rest of the game, e.g. ProfileName0.
        if (PlayerPrefs.HasKey(NAME + id))
        {
            return PlayerPrefs.GetString(NAME + id);
        }
        return Localization._this._playerName;
    }

    public static int GetInt(Keys key)
    {
        // The key is the enum's name. An unset key reads 0, so GetBool gives false for it.
        return PlayerPrefs.GetInt(key.ToString());
    }

    public static void SetInt(Keys key, int value)
    {
        PlayerPrefs.SetInt(key.ToString(), value);
    }

    public static bool GetBool(Keys key)
    {
        return GetInt(key) != 0;
    }

    //то же сохранённое значение (профиль один)
    public static bool GetBool(Keys key, bool activeProfile)
    {
        return GetBool(key);
    }

    public static void SetBool(Keys key, bool value)
    {
        SetInt(key, value ? 1 : 0);
    }

    //линия: значение на каждый уровень, индекс = номер уровня - 1 (профиль один)
    public static int[] GetLineInt(Keys key, bool activeProfile)
    {
        int[] line = new int[LEVELS];
        for (int i = 0; i < LEVELS; i++)
        {
            // Key is the enum name plus the index, e.g. LevelEnd5 for level 6. There are always 40
            // entries, and unset ones are 0.
            line[i] = PlayerPrefs.GetInt(key.ToString() + i);
        }
        return line;
    }

    public static void SetLineInt(Keys key, int index, int value)
    {
        // GetLineInt reads only indexes 0 .. 39.
        PlayerPrefs.SetInt(key.ToString() + index, value);
    }

    public static bool[] GetLineBool(Keys key)
    {
        int[] values = GetLineInt(key, true);
        bool[] line = new bool[LEVELS];
        for (int i = 0; i < LEVELS; i++)
        {
            line[i] = values[i] != 0;
        }
        //первый уровень открыт у нового игрока
        if (key == Keys.LevelOpen)
        {
            line[0] = true;
        }
        return line;
    }

    public static void SetLineBool(Keys key, int index, bool value)
    {
        SetLineInt(key, index, value ? 1 : 0);
    }
}
