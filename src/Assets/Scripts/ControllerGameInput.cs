/*
 * Each frame it checks key combinations in Cheatcode, then opens the menu panel on Escape.
 */
using UnityEngine;

public class ControllerGameInput : MonoBehaviour {

    void Start() {
    }

	void Update() {
        Cheatcode();

        // Escape has no effect while TimePause.Pause is true.
        if (!TimePause.Pause && Input.GetKeyDown(KeyCode.Escape)) {
            MGUIPanelLoader.LoadPanel(MGUIPanels.Menu);
		}
    }

    private void Cheatcode() {
        if (!Input.GetKey(KeyCode.A)) {
            if (Input.GetKey(KeyCode.Alpha1)) {
            }
        }
        if (!Input.GetKey(KeyCode.N)) {
            if (Input.GetKey(KeyCode.Alpha2)) {
            }
        }
    }
}
