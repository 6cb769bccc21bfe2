/*
 * Sways the object slowly: rotate drifts at 1/30 per second toward a random target, the sign of
 * the target alternates on each reach, and each frame the value is applied as z rotation times 10
 * and as y position.
 */
using UnityEngine;

public class SceneSelectLevelCamFx : MonoBehaviour {

    bool to;
    float rotateTo;

    Transform _tr;
    float rotate;

	// Use this for initialization
	void Start () {
        _tr = transform;
        Generate();
	}
	
	// Update is called once per frame
	void Update () {
        if (!to) {
            rotate += Time.deltaTime / 30f;
            if (rotate >= rotateTo) {
                to = !to;
                Generate();
            }
        } else {
            rotate -= Time.deltaTime / 30f;
            if (rotate <= rotateTo) {
                to = !to;
                Generate();
            }
        }
        _tr.eulerAngles = new Vector3(0, 0, rotate * 10f);
        _tr.position = new Vector3(0, rotate, 0);
	}

    void Generate() {
        // While moving downward the target is negative, so each swing crosses zero.
        rotateTo = Random.Range(0.002f, 0.005f);

        if (to)
            rotateTo *= -1;
    }
}
