/*
 * Switches the game language. Set stores the index in the profile, applies banks[index] to swap
 * material textures, and, when loadText is on, replaces the current Localization object with
 * localizations[index] and refreshes the menu welcome text. Start only reapplies the saved index's
 * text. Set does nothing while no instance exists.
 */
using UnityEngine;

/// <summary>
/// Многоязычность 0 - английский на уменя
/// </summary>
public class Multilanguage : MonoBehaviour
{
    public MultilanguageBank[] banks;
    public bool loadText;
    public GameObject[] localizations;

    #region privates

    private static Multilanguage _this;

    #endregion

    void Awake()
    {
        _this = this;
    }

    void Start()
    {
        UpdateText(Profile.GetInt(Profile.Keys.MultilanguageTicLang));
    }

    void OnDestroy()
    {
        _this = null;
    }

    public static void Set(int id)
    {
        if (_this != null)
        {
            Profile.SetInt(Profile.Keys.MultilanguageTicLang, id);
            _this.banks[id].Set();
            UpdateText(id);
        }
    }

    static void UpdateText(int id)
    {
        if (_this.loadText)
        {
            Destroy(Localization._this.gameObject);
            Instantiate(_this.localizations[id]);
            SceneMenu.UpdateTextWelcome();
        }
    }
}
