/*
 * Static helpers for screen geometry and resolution. They map world points through the camera
 * tagged "CameraGUI" into screen rectangles, and they keep only the screen resolutions whose
 * aspect falls between ASPECT_MIN and ASPECT_MAX. UpdateFOV sets the main camera's field of view
 * from the current aspect. SetResolution records the frame of the change, and a later call to
 * UpdateReplaceResolution raises EventReplaceResolution once for that change.
 */
using UnityEngine;

public static class Display {
    /// <summary>
    /// These two bounds are used both to filter resolutions and as the 0-to-1 span of the
    /// field-of-view interpolation in UpdateFOV.
    /// </summary>
    const float ASPECT_MIN = 1.25f;
    const float ASPECT_MAX = 1.777778f;

    /// <summary>
    /// Captured once, when the class is first used.
    /// </summary>
    static Resolution[] resolutions = Screen.resolutions;
    /// <summary>
    /// Stays null until the first call to Resolutions, and the filtered list is cached from then
    /// on.
    /// </summary>
    static Resolution[] listGameResolutions = null;

    public static Rect GetRectForResolutuion(Vector3 point, float sizeX, float sizeY) {
        Vector3 screenPoint = GameObject.FindGameObjectWithTag("CameraGUI").GetComponent<Camera>().WorldToScreenPoint(point);

        // sizeX and sizeY divide the screen size. For example, a Width of 1280 with a sizeX of 10
        // gives a rectangle 128 pixels wide, centred on the projected point.
        float width = Width / sizeX;
        float x = screenPoint.x - width * 0.5f;

        float height = Height / sizeY;
        // Screen space starts at the bottom and a GUI Rect starts at the top, so y is flipped. For
        // example, with Height 720, screen y 400 and height 72, y is 720 - (400 + 36) = 284.
        float y = Height - (screenPoint.y + height * 0.5f);

        return new Rect(x, y, width, height);
    }

    /// <summary>
    /// Here sizeX and sizeY are world offsets rather than divisors. The point's y is negated, the
    /// two opposite corners are projected, and the rectangle runs between them.
    /// </summary>
    public static Rect GetRectForResolutuionNew(Vector3 point, float sizeX, float sizeY) {
        Camera cam = GameObject.FindGameObjectWithTag("CameraGUI").GetComponent<Camera>();
        Vector3 one = cam.WorldToScreenPoint(new Vector3(point.x, point.y * -1, point.z) - new Vector3(sizeX, sizeY, 0));
        Vector3 tow = cam.WorldToScreenPoint(new Vector3(point.x, point.y * -1, point.z) + new Vector3(sizeX, sizeY, 0));

        return new Rect(one.x, one.y, tow.x - one.x, tow.y-one.y);
    }

    public static Resolution[] Resolutions() {
        ScanResolutionForGame();

        return listGameResolutions;
    }

    /// <summary>
    /// Only the first call does any work. For example, 1024x768 (about 1.33) is kept and 2560x1080
    /// (about 2.37) is dropped.
    /// </summary>
    static void ScanResolutionForGame() {
        if (listGameResolutions == null) {
            System.Collections.Generic.List<Resolution> list = new System.Collections.Generic.List<Resolution>();
            foreach (Resolution r in resolutions) {
                float aspect = (float)r.width / r.height;
                if (aspect >= ASPECT_MIN && aspect <= ASPECT_MAX) {
                    list.Add(r);
                }
            }
            listGameResolutions = new Resolution[list.Count];
            for (int i = 0; i < listGameResolutions.Length; i++) {
                listGameResolutions[i] = list[i];
            }
        }
    }

    /// <summary>
    /// Set to false by SetResolution and back to true once the event has fired.
    /// </summary>
    static bool ResolReplace;
    public static void DoReplaceResalution() {
        if (EventReplaceResolution != null) {
            EventReplaceResolution();
        }
    }

    /// <summary>
    /// Frame number of the most recent SetResolution call.
    /// </summary>
    static int resolutionReplaceFram;

    public static void SetResolution(int width, int height, bool fullscreen) {
        // Recording the frame makes UpdateReplaceResolution wait until a later frame before it
        // raises the event.
        resolutionReplaceFram = Time.frameCount;

        ResolReplace = false;
        Screen.SetResolution(width, height, fullscreen);
    }

    /// <summary>
    /// This searches the filtered list, so a size outside the aspect range returns false.
    /// </summary>
    public static bool ResolutionIs(int width, int height) {
        Resolution[] resolutions = Display.Resolutions();
        foreach (Resolution r in resolutions) {
            if (r.width == width && r.height == height) {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Mathf.Lerp clamps its factor, so aspects outside the range keep the end values. For example,
    /// an aspect of 1.5 gives 0.25 / 0.5278, about 0.474, and a field of view of about 11.7.
    /// </summary>
    public static void UpdateFOV() {
        float lerp = (Aspect - ASPECT_MIN) / (ASPECT_MAX - ASPECT_MIN);
        float fov = Mathf.Lerp(13.6f, 9.6f, lerp );

        Camera.main.fieldOfView = fov;
    }

    public static float Width {
        get {
            return Screen.width;
        }
    }

    public static float Height {
        get {
            return Screen.height;
        }
    }

    public static float Aspect {
        get {
            return (float)Screen.width / Screen.height;
        }
    }

    public static event EventHandler EventReplaceResolution;
    /// <summary>
    /// Fires at most once per SetResolution call. Both fields start at their defaults, so the first
    /// call after frame 0 fires even if SetResolution was never called.
    /// </summary>
    public static void UpdateReplaceResolution() {
        if (!ResolReplace && resolutionReplaceFram < Time.frameCount) {
            ResolReplace = true;
            DoReplaceResalution();
        }
    }
}
