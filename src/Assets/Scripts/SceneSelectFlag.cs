/*
 * Runs the language selection scene and records the result in Profile. On the first run it marks
 * the scene as shown and waits for a flag button. A press sets the language from the button's ID,
 * blocks every flag and switches to the menu scene. On later runs it applies the saved language,
 * blocks the flags and loads the Loading scene on the next Update. The static Activate reports
 * that this scene's Start has run.
 */
using UnityEngine;

public class SceneSelectFlag : MonoBehaviour {

    static bool activate = false;
    public static bool Activate { get { return activate; } }

    public MGUIButton[] flags;

    void Start() {
        activate = true;

        if (Profile.GetBool(Profile.Keys.MultilanguageShowSelectScene)) {
            Multilanguage.Set(Profile.GetInt(Profile.Keys.MultilanguageTicLang));
            // The scene load is deferred to the first Update through skip instead of happening
            // inside Start.
            skip = true;
            BlockAll();
        } else {
            Profile.SetBool(Profile.Keys.MultilanguageShowSelectScene, true);
            ScreenFade.Fade = false;
        }

        foreach (MGUIButton button in flags) {
            // Handlers are attached in both branches; on the skip path the buttons have already
            // been set blocked above.
            button.eventPushOnButton += delegate(MGUIButton mgb) {
                Multilanguage.Set(mgb.ButtonID);
                BlockAll();
                ScreenFade.SwitchScene(Scenes.NameMenu, true);
            };
        }
    }

    bool skip = false;
    void Update() {
        if (skip) {
            skip = false;
            Application.LoadLevel("Loading");
        }
    }

    void BlockAll() {
        foreach (MGUIButton mgb in flags) {
            mgb.BlockButton = true;
        }
    }
}
