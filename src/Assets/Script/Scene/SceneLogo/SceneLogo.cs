/*
 * Shows a sequence of logo textures on one renderer and then loads nexSceneName. With scanFile
 * set, the logos are logo1.jpg to logo10.jpg from a Logo folder under Application.dataPath, loaded
 * through WWW; otherwise the inspector list is used. Update waits for those loads and gives up
 * after 7 seconds. Each logo then advances on any key or after pause seconds, with ScreenFade
 * fading between logos. After the last logo the screen fades out and the scene loads once the fade
 * has stopped.
 */
using UnityEngine;
using System.Collections.Generic;

public class SceneLogo : MonoBehaviour {
    int curentLogo;

    public float pause = 3;
    float time;

    bool next;

    public List<Texture> listLogo = new List<Texture>();

    bool loadLevel;

    public Renderer rendererMat;

    bool noLogo;

    List<WWW> listLogoWWW = new List<WWW>();

    /// <summary>
    /// False only while the WWW loads are still pending.
    /// </summary>
    bool loadDone = true;

    /// <summary>
    /// Seconds spent waiting for the WWW loads.
    /// </summary>
    float timeErrorBreak = 0;

    public bool scanFile = false;

    public string nexSceneName;

    void Awake() {
        useGUILayout = false;
    }

    void Start() {
        if (scanFile) {
            loadDone = false;
            string path = Application.dataPath + "/Logo/";
            // Checks logo1 through logo10; missing files are skipped.
            for (int i = 1; i < 11; i++) {
                string name = "logo" + i + ".jpg";
                if (System.IO.File.Exists(path + name)) {
                    listLogoWWW.Add(new WWW("file://" + path + name));
                }
            }

            // With nothing to load, Update loads the next scene straight away.
            if (listLogoWWW.Count == 0)
                noLogo = true;
        } else {
            this.SetLogo();
            if (listLogo.Count == 0) {
                noLogo = true;
            }
        }
    }

    void Update() {

        // Textures are collected only once every WWW reports done.
        if (!loadDone) {
            bool wwwDone = true;
            foreach (WWW w in listLogoWWW) {
                if (!w.isDone) {
                    wwwDone = false;
                    break;
                }
            }

            if (wwwDone) {

                foreach (WWW w in listLogoWWW) {
                    listLogo.Add(w.texture);
                }

                loadDone = true;
                this.SetLogo();

                ScreenFade.Fade = false;
            } else if ((timeErrorBreak += Time.deltaTime) >= 7) {
                // After 7 seconds of waiting, everything is given up as if no logos existed, even
                // if some had finished loading.
                loadDone = noLogo = true;
            }
        }


        if (loadDone) {
            // noLogo skips the sequence entirely; otherwise the level loads after the final
            // fade-out has ended.
            if (noLogo || (loadLevel && !ScreenFade.Playing)) {
                Application.LoadLevel(nexSceneName);
            }

            if (!loadLevel) {
                this.SelectLogo();
            }
        }
    }

    /// <summary>
    /// Input and the timer count only while no fade is playing. A pending advance is applied once
    /// the fade ends. For example, with 3 logos, advancing from index 2 moves to 3, which is past
    /// the end, so a fade-out starts and loadLevel is set.
    /// </summary>
    void SelectLogo() {
        if (!ScreenFade.Playing) {
            if (Input.anyKeyDown) {
                Next();
            }

            time += Time.deltaTime;
            if (time >= pause) {
                time = 0;
                Next();
            }
        }

        if (next && !ScreenFade.Playing) {
            curentLogo++;
            if (curentLogo > listLogo.Count - 1) {
                ScreenFade.Fade = true;
                loadLevel = true;
            } else {
                this.SetLogo();
                next = false;
                ScreenFade.Fade = false;
            }
        }
    }

    /// <summary>
    /// Fades only when another logo follows. For the last logo, the fade starts in SelectLogo.
    /// </summary>
    void Next() {
        if (curentLogo < listLogo.Count - 1) {
            ScreenFade.Fade = true;
        }
        next = true;
        time = 0;
    }

    void SetLogo() {
        // Skips out-of-range indexes and null textures.
        if (listLogo.Count - 1 >= curentLogo && listLogo[curentLogo] != null)
            rendererMat.material.mainTexture = listLogo[curentLogo];
    }
}
