// The story scenes (History, FinalFirst, FinalMaxEnd) and the level selection (SelectLevel).
using System;
using UnityEngine;
using static Helpers;
using static GameHelpers;

/// <summary>
/// Builds the story dialogs and the level selection around one shared dialog object built by
/// Dialog, with frames made by Frame as its children. A builder links frames in order through
/// nextFrame and marks the first with firstFrame. Frame names each frame's text art after
/// Application.loadedLevelName, which therefore has to be set before a builder runs. SelectLevel
/// also wires 40 book buttons, a level info block and 41 level textures into SceneSelectLevel.
/// </summary>
public static class Story
{
    // Three frames: the first waits for a key, the second moves on by its timer, the last ends
    // the scene (History and FinalMaxEnd: SelectLevel; FinalFirst: endFirstFinal). Skip leads
    // to SelectLevel, Exit to the menu.
    [Scene("History", "FinalFirst", "FinalMaxEnd")]
    static void History()
    {
        // One method serves three scene names; the scene name picks the second face and how the
        // last frame ends.
        string scene = Application.loadedLevelName;
        GuiCamera();
        Fade();
        HistoryDialogController dialog = Dialog("SelectLevel");
        HistoryDialogFrame first = Frame(dialog, 1, Faces.Director, GUICharactersPosition.Left, 0f);
        first.firstFrame = true;
        first.showTextFon = true;
        // The second frame shows the Girl in History and the Banker in both finals, on the right;
        // its timer of 4 moves it on after 4 seconds.
        HistoryDialogFrame second = Frame(dialog, 2, scene == "History" ? Faces.Girl : Faces.Banker, GUICharactersPosition.Right, 4f);
        second.fonId = 1;
        HistoryDialogFrame last = Frame(dialog, 3, Faces.None, GUICharactersPosition.Right, 0f);
        last.allHideFace = true;
        if (scene == "FinalFirst") last.endFirstFinal = true;
        else last.endScene = true;
        // The chain runs first, second, last; the last frame has no nextFrame.
        first.nextFrame = second;
        second.nextFrame = last;
    }

    // 40 books showing their level's state; a book shows its level's info; Play loads it through
    // Loading, Back goes to the menu. A first visit starts with one dialog frame.
    [Scene("SelectLevel")]
    static void SelectLevel()
    {
        GuiCamera();
        MainCamera().gameObject.AddComponent<SceneSelectLevelCamFx>();
        Fade();
        // The skip target is empty here, unlike the story scenes, which skip to SelectLevel.
        HistoryDialogController dialog = Dialog("");
        HistoryDialogFrame frame = Frame(dialog, 1, Faces.Director, GUICharactersPosition.Left, 0f);
        frame.firstFrame = true;
        frame.showTextFon = true;

        SceneSelectLevel select = Make("SceneSelectLevel").AddComponent<SceneSelectLevel>();
        GameObject g = select.gameObject;
        select.buttons = new[] { Button("ButtonPlay", g, V(5, -4.5f, 0)), Button("ButtonBack", g, V(-5, -4.5f, 0)) };
        foreach (MGUIButton b in select.buttons) b.BlockButton = true;   // until the dialog ends
        select.renderFadeBut = Look(Make("PlayLocked", g, V(5, -4.5f, -0.5f), "GUI"), "playLocked");
        // The assignment runs right to left: the new collider is disabled first, then the renderer
        // takes the same false. The locked overlay starts hidden and takes no clicks.
        select.renderFadeBut.enabled = Box(select.renderFadeBut.gameObject).enabled = false;

        Material[] bookLooks = { NewMaterial("bookEnd"), NewMaterial("bookExpert"), NewMaterial("bookLocked"), NewMaterial("bookNotEnd") };
        select.buttonsBooks = new MGUIButton[40];
        for (int i = 0; i < 40; i++)
        {
            // Ten books per row: x = -6.3 + (i % 10) * 1.4 and y = 4.5 - (i / 10) * 1.2. For
            // Book23 (i = 22): x = -3.5, y = 2.1. The ButtonID is zero-based, while the name is
            // one-based.
            BookButton book = Button<BookButton>("Book" + (i + 1), g, V(-6.3f + i % 10 * 1.4f, 4.5f - i / 10 * 1.2f, 0), i);
            book.bookTransform = book.transform;
            // All books share these four materials.
            book.matEndLevel = bookLooks[0];
            book.matMaxEndLevel = bookLooks[1];
            book.matCloseLevel = bookLooks[2];
            book.matNotEndLevel = bookLooks[3];
            book.metka = Look(Make("Mark", book.gameObject, V(0, 0.6f, 0)), "bookMark");
            book.metka.enabled = false;
            select.buttonsBooks[i] = book;
        }
        select.trLevelMetka = Make("LevelMark", g).transform;

        GameObject info = Make("LevelInfo", g, V(0, -2, 0));
        select.trLevelInfo = info.transform;
        string[] looks = { "levelScreen", "levelBook", "levelTextEnd", "levelStar", "levelTextExpert", "levelScoresTitle", "levelScoresAllTitle", "levelScoresBack", "levelTextLocked", "levelTextNoEnd" };
        // Ten renderers in this order; the named fields pick indices 0, 2, 3, 4, 8 and 9, while
        // the book, scores titles and scores back appear only in levelRenders.
        select.levelRenders = Array.ConvertAll(looks, n => (Renderer)Look(Make(n, info), n));
        select.levelScreen = select.levelRenders[0];
        select.levelTextEnd = select.levelRenders[2];
        select.levelStar = select.levelRenders[3];
        select.levelTextExpert = select.levelRenders[4];
        select.levelTextLocked = select.levelRenders[8];
        select.levelTextNoEnd = select.levelRenders[9];
        select.levelNomber = Text(Make("LevelNumber", info), "");
        select.levelScores = Text(Make("LevelScores", info), "");
        select.levelScoresAll = Text(Make("LevelScoresAll", info), "");
        // Indices 0 to 39 hold the textures of levels 1 to 40, and index 40 holds the locked
        // texture.
        select.levelTextures = new Texture[41];
        for (int i = 0; i < 40; i++) select.levelTextures[i] = NewTexture("level" + (i + 1));
        select.levelTextures[40] = NewTexture("locked");
    }

    // The dialog: backgrounds, two faces and texts (Right, Left), the next prompt, the text
    // background, Skip and Exit; its collider keeps clicks off what lies behind while it plays.
    static HistoryDialogController Dialog(string skipTo)
    {
        // At z = -1, in front of the scene; Skip and Exit sit at a further local z of -1.
        GameObject g = Make("HistoryDialog", null, V(0, 0, -1), "GUI");
        Box(g, 16, 12, 0.1f);
        HistoryDialogController d = g.AddComponent<HistoryDialogController>();
        d.loadScaneOnSkip = skipTo;
        d.matFons1 = new[] { NewMaterial("fon1Office"), NewMaterial("fon1Station") };
        d.matFons2 = new[] { NewMaterial("fon2Office"), NewMaterial("fon2Station") };
        d.fon1 = Look(Make("Fon1", g, V(0, 0, 2)), "fon1", "fon1Office");
        d.fon2 = Look(Make("Fon2", g, V(0, 0, 3)), "fon2", "fon2Office");
        string[] sides = { "Right", "Left" };
        d.face = new Renderer[2];
        d.faceTr = new Transform[2];
        d.faceMeshFilter = new MeshFilter[2];
        d.dialogText = new Renderer[2];
        d.dialogTextMeshFilter = new MeshFilter[2];
        for (int i = 0; i < 2; i++)
        {
            // Index 0 is the right side at x = 4 and index 1 the left side at x = -4; both text
            // renderers share the position (0, -3).
            d.face[i] = Look(Make("Face" + sides[i], g, V(i == 0 ? 4 : -4, -1, 0)), "face");
            d.faceTr[i] = d.face[i].transform;
            d.faceMeshFilter[i] = d.face[i].GetComponent<MeshFilter>();
            d.dialogText[i] = Look(Make("Dialog" + sides[i], g, V(0, -3, 0)), "dialog");
            d.dialogTextMeshFilter[i] = d.dialogText[i].GetComponent<MeshFilter>();
        }
        string[] faces = Enum.GetNames(typeof(Faces));
        // The first name in Faces gets no mesh, so the name at position i is stored at i - 1.
        d.meshesFaces = new Mesh[faces.Length - 1];
        for (int i = 1; i < faces.Length; i++) d.meshesFaces[i - 1] = NewMesh("face" + faces[i]);
        d.button = Look(Make("Next", g, V(6, -4, 0)), "next");
        d.textFon = Look(Make("TextFon", g, V(0, -3, 0.5f)), "textFon");
        d.buttonSkip = Button("ButtonSkip", g, V(6, 4.5f, -1));
        d.buttonExitToMenu = Button("ButtonExit", g, V(-6, 4.5f, -1));
        return d;
    }

    // A frame showing a face and its text; timer 0: it waits for a key.
    static HistoryDialogFrame Frame(HistoryDialogController dialog, int n, Faces face, GUICharactersPosition side, float timer)
    {
        HistoryDialogFrame f = Make("Frame" + n, dialog.gameObject).AddComponent<HistoryDialogFrame>();
        f.face = face;
        f.facePos = side;
        f.showingFx = true;
        f.hideDialogOnEnd = true;
        f.timerToNext = timer;
        // Names look like "textHistory2" or "textSelectLevel1": scene name plus frame number.
        f.textGUI = NewMesh("text" + Application.loadedLevelName + n);
        f.textMat = NewMaterial("text" + Application.loadedLevelName + n);
        return f;
    }
}
