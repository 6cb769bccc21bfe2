/*
 * A trace mark that shrinks each frame and destroys itself one second after Start.
 */
using UnityEngine;

public class WorkerTrace : MonoBehaviour {

    private Transform _transform;
    void Start() {
        _transform = transform;
        Destroy(gameObject, 1f);
    }

    void Update() {
        // Scale drops by half its current value per second, a decay that leaves about 61% of the
        // size when the object is destroyed.
        _transform.localScale -= (_transform.localScale / 2) * Time.deltaTime;
    }
}
