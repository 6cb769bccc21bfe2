/*
 * Walks the object around a closed loop of points. Start places it on the first point facing the
 * second, so at least two vectors are needed. Update turns it toward the current target, moves it
 * forward at 0.5 units per second, and moves on to the next point, wrapping to the first, once
 * within 0.05 units.
 */
using UnityEngine;

public class MoveOnPointsCollection : MonoBehaviour {

    public PointsCollection points;

    private int pointID = 0;
    private Transform _transform;

	void Awake () {
        _transform = transform;
	}
	
	void Start () {
        _transform.position = points.vectors[pointID++];
        
        // Atan2(dx, dz) gives the yaw measured from +Z toward +X; a target straight along +X
        // yields 90 degrees.
        float newRotation = Mathf.Atan2(points.vectors[pointID].x - _transform.position.x, points.vectors[pointID].z - _transform.position.z) * Mathf.Rad2Deg;
        _transform.localEulerAngles = new Vector3(0, newRotation, 0);
    }
	
	void Update () {
        float newRotation = Mathf.Atan2(points.vectors[pointID].x - _transform.position.x, points.vectors[pointID].z - _transform.position.z) * Mathf.Rad2Deg;
        // The yaw eases toward the target with a lerp factor of twice the frame time rather than
        // snapping.
        _transform.localEulerAngles = new Vector3(0, Mathf.LerpAngle(_transform.localEulerAngles.y, newRotation, 2*Time.deltaTime), 0);

        // Movement is along the object's own forward axis, so the path follows its facing, not a
        // straight line to the point.
        transform.Translate(0, 0, 0.5f * Time.deltaTime);

        // The modulo wraps the index, so with 4 points index 3 is followed by 0.
        if (Vector3.Distance(_transform.position, points.vectors[pointID]) < 0.05f)
            pointID = (pointID + 1) % points.vectors.Length;
	    
	}
}
