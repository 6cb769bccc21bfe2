using UnityEngine;

public class ControllerGUI : MonoBehaviour {

    public ControllerGUI() {
    }

    void Start() {
    }

    void Update() {
    }
}
