/*
 * A prop on a worker, shown only while the worker plays the animation equal to keyForShow.
 * Worker.PlayAnimation calls Activate on every prop. The matching prop is shown and its own Take
 * 001 clip restarts at the worker's speed, and the others are hidden.
 */
using UnityEngine;

public class WorkerThings : MonoBehaviour {

    public WorkerAnimation keyForShow;
    private MeshRenderer _render;

    string animThingKey = "Take 001";

    void Awake() {
        _render = GetComponent<MeshRenderer>();
    }

    public void Activate(WorkerAnimation anim, float speed) {
        if (anim == keyForShow) {
            Show = true;
            animation[animThingKey].time = 0;
            animation[animThingKey].speed = speed;
            animation.Play(animThingKey);
        } else {
            Show = false;
        }
    }

    bool show = false;
    private bool Show {
        set {
            // The renderer is changed only when the value differs from the cached show flag.
            if (show != value) {
                _render.enabled = value;
            }
            show = value;
        }
    }
}
