// The scenes from the start to the menu: Logo, SelectFlag, Loading, Menu.
using UnityEngine;
using static Helpers;
using static GameHelpers;

/// <summary>
/// Each method marked with Scene takes no arguments, returns nothing and builds its whole scene
/// from scratch. It creates objects with Helpers and GameHelpers and ties them together by setting
/// public fields of the game scripts: the logo renderer, the flags and their language banks, the
/// loading dots, the menu buttons and the cloud prefab. Each builder creates its own cameras, fade
/// and Multilanguage object; only the Game object built in Logo carries NoDestroy.
/// </summary>
public static class Intro
{
    // Two logos in turn, then SelectFlag; the object kept across scenes plays sound and music.
    [Scene("Logo")]
    static void Logo()
    {
        MainCamera();
        Make("GameInitializing").AddComponent<GameInitializing>();
        Fade();
        SceneLogo logo = Make("SceneLogo").AddComponent<SceneLogo>();
        // Look is given only a mesh name, so the renderer's material and texture are both named
        // "logo"; the two textures in listLogo are separate objects.
        logo.rendererMat = Look(Make("Logo", null, V(0, 20, 0)), "logo");
        logo.listLogo.Add(NewTexture("logo1"));
        logo.listLogo.Add(NewTexture("logo2"));
        // This must equal a registered scene name, here the SelectFlag builder below.
        logo.nexSceneName = "SelectFlag";

        GameObject game = Make("Game");
        game.AddComponent<NoDestroy>();
        // Each NewSound clip is 44100 samples in one channel at 44100 Hz, so it lasts one second.
        game.AddComponent<Sound>().clips = new[] { NewSound("coins") };
        ControllerMusic music = game.AddComponent<ControllerMusic>();
        music.musicMenu = NewSound("musicMenu");
        music.musicLevel = NewSound("musicLevel");
        music.clipWin = NewSound("win");
        music.clipGameOver = NewSound("gameOver");
        music.clipTimeOver = NewSound("timeOver");
    }

    // The language question: a flag per language; its bank sets the title's texture.
    [Scene("SelectFlag")]
    static void SelectFlag()
    {
        GuiCamera();
        // startFade is false, so unlike the other scenes this one does not fade in.
        Fade(false);
        // Only the shared material is kept, and every bank refers to this same instance, so a bank
        // can swap its texture onto the title.
        Material title = Look(Make("TitleSelectLanguage", null, V(0, 3, 0)), "titleSelectLanguage").sharedMaterial;
        Multilanguage languages = Make("Multilanguage").AddComponent<Multilanguage>();
        string[] names = { "English", "Russian" };
        languages.banks = new MultilanguageBank[names.Length];
        SceneSelectFlag select = Make("SceneSelectFlag").AddComponent<SceneSelectFlag>();
        select.flags = new MGUIButton[names.Length];
        for (int i = 0; i < names.Length; i++)
        {
            // Flag i stands at x = i * 4 - 2 (English at -2, Russian at 2), and its ButtonID i is
            // the index of its bank in banks.
            select.flags[i] = Button("Flag" + names[i], null, V(i * 4 - 2, 0, 0), i);
            languages.banks[i] = Make("Bank" + names[i], languages.gameObject).AddComponent<MultilanguageBank>();
            languages.banks[i].materials = new[] { title };
            languages.banks[i].textures = new Texture[] { NewTexture("titleSelectLanguage" + names[i]) };
        }
    }

    // Dots running while the next scene (Loading.Level) loads; the first loading shows the version.
    [Scene("Loading")]
    static void Loading()
    {
        Loading loading = Make("Loading").AddComponent<Loading>();
        loading.dots = new Renderer[3];
        // Three dots are children of the Loading object at x = 0, 1, 2 and y = -3, each with a
        // "dot" placeholder.
        for (int i = 0; i < 3; i++) loading.dots[i] = Look(Make("Dot" + (i + 1), loading.gameObject, V(i, -3, 0)), "dot");
        string[] fones = { "loadingFirst1", "loadingFirst2", "loading1", "loading2" };
        loading.fones = new Renderer[fones.Length];
        for (int i = 0; i < fones.Length; i++) loading.fones[i] = Look(Make(fones[i], loading.gameObject), fones[i]);
        loading.ver = Text(Make("Version", loading.gameObject, V(5, -4, 0)), "v1.0");
    }

    // The menu: welcome line, seven buttons opening their panels or the game, clouds and eyes.
    [Scene("Menu")]
    static void Menu()
    {
        GuiCamera();
        Fade();
        Make("Localization").AddComponent<Localization>();
        Multilanguage languages = Make("Multilanguage").AddComponent<Multilanguage>();
        // The two localizations below are prefab roots, kept out of the scene; only the
        // Localization object above is in it.
        languages.loadText = true;
        languages.localizations = new[]
        {
            LocalizationPrefab("LocalizationEnglish", "Welcome, ", "Player", "!"),
            LocalizationPrefab("LocalizationRussian", "Здравствуй, ", "Игрок", "!")
        };
        // Nothing is passed in, so every MGUIPanels value gets a placeholder panel prefab.
        PanelLoader();

        SceneMenu menu = Make("SceneMenu").AddComponent<SceneMenu>();
        string[] buttons = { "ButtonPlay", "ButtonOptions", "ButtonProfile", "ButtonPlayerName", "ButtonGameMode", "ButtonRecords", "ButtonExit" };
        menu.buttons = new MGUIButton[buttons.Length];
        // Buttons step down from y = 3 by 1.2: ButtonPlay at 3, ButtonExit (i = 6) at 3 - 7.2 =
        // -4.2; each ButtonID is its index.
        for (int i = 0; i < buttons.Length; i++) menu.buttons[i] = Button(buttons[i], menu.gameObject, V(-5, 3 - i * 1.2f, 0), i);
        menu.textWelcome = Text(Make("TextWelcome", menu.gameObject, V(2, 4, 0)), "");

        GameObject cloud = Prefab("Cloud");
        cloud.transform.position = V(0, 2, 5);
        // The cloud has no parent, so these are its world position and scale; the creator receives
        // it as prefCloud.
        cloud.transform.localScale = V(10, 10, 10);
        Look(cloud, "cloud");
        cloud.AddComponent<SceneMenuCloud>().meshes = new[] { NewMesh("cloud1"), NewMesh("cloud2") };
        Make("SceneMenuCloudCreator").AddComponent<SceneMenuCloudCreator>().prefCloud = cloud;

        Make("SceneMenuEyes").AddComponent<SceneMenuEyes>()._render = Look(Make("Eyes", null, V(3, 0, 0)), "eyes");
    }

    /// <summary>
    /// Builds a language's welcome line in three parts (greeting, default player name, ending) on a
    /// prefab root named after the language.
    /// </summary>
    static GameObject LocalizationPrefab(string name, string welcome, string player, string welcomeEnd)
    {
        GameObject g = Prefab(name);
        Localization l = g.AddComponent<Localization>();
        l._welcome = welcome;
        l._playerName = player;
        l._welcomeEnd = welcomeEnd;
        return g;
    }
}
