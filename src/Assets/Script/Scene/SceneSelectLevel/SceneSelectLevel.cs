/*
 * Runs the level-select screen. It wires the play, back and book buttons, and it marks the book
 * just before the first closed level in Profile. Clicking a book hides the info panel, waits 0.1
 * s, tilts the panel to z 7 degrees, eases it back while showingBook is set, and fills it in
 * ShowBookInfo from Profile and Scores. Play switches to the scene "Level" plus the 1-based book
 * number and blocks every button.
 */
using UnityEngine;

public class SceneSelectLevel : MonoBehaviour {

    /// <summary>
    /// From Start: index 0 is play and index 1 is back.
    /// </summary>
    public MGUIButton[] buttons;
    public MGUIButton[] buttonsBooks;
    public Transform trLevelInfo;
    public Transform trLevelMetka;

    public Renderer levelScreen;
    public Texture[] levelTextures;
    public Renderer levelStar;
    public Renderer levelTextExpert;
    public Renderer levelTextEnd;
    public Renderer levelTextNoEnd;
    public Renderer levelTextLocked;
    public Renderer[] levelRenders;
    public TextMesh levelNomber;
    public TextMesh levelScores;
    public TextMesh levelScoresAll;

    public Renderer renderFadeBut;

    /// <summary>
    /// Zero-based index of the marked or shown book.
    /// </summary>
    int showBookId = -1;
    /// <summary>
    /// 1-based level number of the last book shown, read through GetSelectBook.
    /// </summary>
    int selectClickBook;

    bool showBook;
    bool showingBook;
    float showBookTimer;

    public BookButton oldBook;

    /// <summary>
    /// Points to the live instance and is cleared in OnDestroy.
    /// </summary>
    public static SceneSelectLevel _this;
    void Awake() {
        _this = this;
    }

    void OnDestroy() {
        _this = null;
    }

	// Use this for initialization
    void Start() {
        buttons[0].eventPushOnButton += new EventHandlerMGUIButton(ClickPlay);
        buttons[1].eventPushOnButton += new EventHandlerMGUIButton(ClickBack);

        foreach (MGUIButton b in buttonsBooks) {
            b.eventPushOnButton += new EventHandlerMGUIButton(ClickBook);
        }

        // After the first visit, the history dialog is ended and the buttons unblock at once. On
        // the first visit the flag is only stored, and Update unblocks the buttons when the dialog
        // stops playing.
        if (Profile.GetBool(Profile.Keys.FirstShowHistorySelectLevel)) {
            HistoryDialogController._this.End();
            buttons[0].BlockButton = false;
            buttons[1].BlockButton = false;
        } else {
            Profile.SetBool(Profile.Keys.FirstShowHistorySelectLevel, true);
        }

        Show = false;

        // Finds the first closed level and marks the book before it. For example, [true, true,
        // false] gives index 2, so book 1 is marked. If every level is open, i is pushed past the
        // end, so the last book is marked.
        bool[] open = Profile.GetLineBool(Profile.Keys.LevelOpen);
        for (int i = 0; i < open.Length; i++) {
            if (!open[i] || i == open.Length - 1) {
                if (open[i] && i == open.Length - 1) {
                    i++;
                }
                showBookId = i - 1;
                oldBook = (BookButton)buttonsBooks[showBookId];
                oldBook.ShowMetka = true;
                break;
            }
        }
	}
	
	// Update is called once per frame
    void Update() {

        // Unblocks both buttons once the history dialog is no longer playing.
        if (buttons[0].BlockButton && !HistoryDialogController._this.isPlaying) {
            buttons[0].BlockButton = false;
            buttons[1].BlockButton = false;
        }

        if (showBook) {
            // The 0.1 s delay before the panel tilts and is filled.
            if ((showBookTimer += Time.deltaTime) >= 0.1f) {
                showBook = false;
                trLevelInfo.localEulerAngles = new Vector3(0, 180, 7);
                ShowBookInfo(showBookId);
            }
        }

        if (showingBook) {
            // Eases the panel's Euler angles back to z 0 at a rate of 10 per second.
            trLevelInfo.localEulerAngles = Vector3.Lerp(trLevelInfo.localEulerAngles, new Vector3(0, 180, 0), 10 * Time.deltaTime);
        }
	}

    /// <summary>
    /// id is zero-based, so the number and score lookups use id + 1.
    /// </summary>
    void ShowBookInfo(int id) {
        Show = true;

        levelNomber.text = (id + 1).ToString();
        levelScores.text = Scores.GetScoresOnLevel(id + 1).ToString();
        levelScoresAll.text = Profile.GetInt(Profile.Keys.PlayerScores).ToString();
        // Each level has its own texture. The texture at index 40 replaces it when the level is
        // locked.
        levelScreen.material.SetTexture("_MainTex", levelTextures[id]);

        bool fastEnd = Profile.GetLineBool(Profile.Keys.LevelFastEnd)[id];
        levelTextExpert.enabled = fastEnd;
        levelStar.enabled = fastEnd;

        bool locked = !Profile.GetLineBool(Profile.Keys.LevelOpen)[id];
        // end is true when the level has NOT been finished.
        bool end = !Profile.GetLineBool(Profile.Keys.LevelEnd)[id];

        if (locked) {
            levelScreen.material.SetTexture("_MainTex", levelTextures[40]);
        }

        // The fade renderer and its collider are turned on only for locked levels.
        renderFadeBut.enabled = locked;
        renderFadeBut.collider.enabled = locked;

        levelTextLocked.enabled = levelTextNoEnd.enabled = false;
        if (locked) {
            levelTextLocked.enabled = true;
        } else if (end) {
            levelTextNoEnd.enabled = true;
        }

        // Show(true) enabled every renderer, so locked or unfinished levels hide four of them
        // again and clear the score texts.
        if (locked || end) {
            levelRenders[2].enabled = false;
            levelRenders[5].enabled = false;
            levelRenders[6].enabled = false;
            levelRenders[7].enabled = false;

            levelScores.text = string.Empty;
            levelScoresAll.text = string.Empty;
        }

        selectClickBook = id + 1;
    }

    void ClickBook(MGUIButton b) {
        // Clicking the book already shown while the panel is visible does nothing.
        if (showBookId != b.ButtonID || !showingBook) {
            if (oldBook != null) {
                oldBook.ShowMetka = false;
            }

            BookButton book = (BookButton)b;
            oldBook = book;
            book.ShowMetka = true;

            // Moves the marker to the book, 0.1 further along z.
            trLevelMetka.localPosition = 
                new Vector3(book.bookTransform.position.x, book.bookTransform.position.y, book.bookTransform.position.z + 0.1f);

            showBook = true;
            showBookTimer = 0;

            // Hides the panel until the delay in Update shows it again.
            Show = false;

            showBookId = b.ButtonID;
        }
    }

    public int GetSelectBook {
        get {
            return selectClickBook;
        }
    }

    void ClickPlay(MGUIButton b) {
        // In demo mode, levels numbered above DEMO_COUNT_LEVEL do not start.
        if (Scenes.DEMO_MODE && showBookId + 1 > Scenes.DEMO_COUNT_LEVEL) {
            return;
        }
        ControllerMusic.StopSmooth();

        ScreenFade.SwitchScene("Level" + (showBookId + 1), true);

        this.BlockButtons();
    }

    void ClickBack(MGUIButton b) {
        ScreenFade.SwitchScene(Scenes.NameMenu, false);
        this.BlockButtons();
    }

    void BlockButtons() {
        foreach (MGUIButton m in buttons) {
            m.BlockButton = true;
        }
        foreach (MGUIButton m in buttonsBooks) {
            m.BlockButton = true;
        }
    }

    /// <summary>
    /// Write-only. Hiding also clears the three text fields.
    /// </summary>
    bool Show {
        set {
            showingBook = value;
            foreach (Renderer rend in levelRenders) {
                rend.enabled = value;
            }
            if (!value) {
                levelNomber.text = string.Empty;
                levelScores.text = string.Empty;
                levelScoresAll.text = string.Empty;
            }
        }
    }
}
