/*
 * Marks a zone where Train slows to speedTrain within radios on the ground plane. GetList gathers
 * these components from objects tagged TrainStopper. Train sets the contact and first-contact
 * flags each frame.
 */
using UnityEngine;

public class TrainStopper : MonoBehaviour {
    public float speedTrain;
    public float radios = 1f;
    public float speedStoping = 1;
    public bool activate;
    public bool playSound;
    public bool simaphore;

    Transform _transform;

    bool isTrain;
    bool firstContact;

    void Awake() {
        _transform = transform;
    }

    public Vector3 GetPosition {
        get {
            return _transform.position;
        }
    }

    /// <summary>
    /// Objects with the tag but without the component leave null entries.
    /// </summary>
    public static TrainStopper[] GetList() {
        GameObject[] stopers = GameObject.FindGameObjectsWithTag("TrainStopper");
        TrainStopper[] list = new TrainStopper[stopers.Length];
        for (int i = 0; i < stopers.Length; i++) {
            list[i] = stopers[i].GetComponent<TrainStopper>();
        }
        return list;
    }

    /// <summary>
    /// Called every frame while the train is inside the radius.
    /// </summary>
    public void TraunContactOn() {
        isTrain = true;
    }

    public void TraunContactOff() {
        isTrain = false;
    }

    public bool IsTrain {
        get {
            return isTrain;
        }
    }

    public bool GetFirstContact {
        get {
            return firstContact;
        }
    }

    public bool SetFirstContact {
        set {
            firstContact = value;
        }
    }
}
