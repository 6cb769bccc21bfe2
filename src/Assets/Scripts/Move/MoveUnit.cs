/*
 * Moves a unit along a NavMesh path in FixedUpdate. MoveTo computes a path and rejects it when its
 * last corner lies more than 0.1 units from the target. Otherwise it faces the first corner and
 * starts moving, with MoveStart, MoveFinished and NoPath as hooks for subclasses. Each fixed step
 * the unit moves forward at speed, turns toward the current corner, and advances when close or
 * when that leg's distance budget is spent. GetDistanceTo and IsPathToV3 use their own path
 * objects, so queries never overwrite the path being followed.
 */
using UnityEngine;

public class MoveUnit : MonoBehaviour {

    public float speed = 1.9f;
    private const float SPEED_ROTATE = 10f;

    /// <summary>
    /// Tolerance both for reaching a corner and for accepting a path's end as the target.
    /// </summary>
    private const float PATH_DISTANCE = 0.1f;

    protected Transform _transform;
    private NavMeshPath path;
    private NavMeshPath pathTest;
    private NavMeshPath pathIs;

    private bool moving = false;
    private int movePoint = 0;
    /// <summary>
    /// Distance budget left for the current leg, reduced each step by how much the distance to the
    /// corner changed.
    /// </summary>
    private float moveDist = 0;

    protected bool IsMoving { get { return moving; } }

    protected virtual void Awake() {
        _transform = transform;
    }

    protected virtual void Start() {
        // The path objects are created here, so MoveTo and the queries need Start to have run.
        path = new NavMeshPath();
        pathTest = new NavMeshPath();
        pathIs = new NavMeshPath();
    }

    protected virtual void FixedUpdate() {
        if (moving) {
            float before = Vector3.Distance(_transform.position, path.corners[movePoint]);
            
            float newRotation = Mathf.Atan2(path.corners[movePoint].x - _transform.position.x, path.corners[movePoint].z - _transform.position.z) * Mathf.Rad2Deg;
            // The unit moves along the facing from the previous step and then turns. At a 0.02 s
            // fixed step the lerp factor is 0.2, closing 20% of the remaining angle per step.
            _transform.Translate(0, 0, speed * Time.fixedDeltaTime);
            _transform.localEulerAngles = new Vector3(0, Mathf.LerpAngle(_transform.localEulerAngles.y, newRotation, SPEED_ROTATE * Time.fixedDeltaTime), 0);

            float after = Vector3.Distance(_transform.position, path.corners[movePoint]);
            // The absolute change is used, so overshooting or circling a corner still spends the
            // budget. At speed 1.9 and a 0.02 s step a 2-unit leg ends after about (2 - 0.1) /
            // 0.038 = 50 steps even if the corner is never reached.
            float result = before - after;
            if (result < 0) result *= -1;
            moveDist -= result;

            if (Vector3.Distance(_transform.position, path.corners[movePoint]) <= PATH_DISTANCE || moveDist <= PATH_DISTANCE) {
                movePoint++;
                // moving is cleared before MoveFinished, so an override can call MoveTo to start a
                // new trip. The check below then reloads moveDist only if a new move has started.
                if (movePoint >= path.corners.Length) {
                    moving = false;
                    MoveFinished();
                }

                if (moving) {
                    moveDist = Vector3.Distance(_transform.position, path.corners[movePoint]);
                }
            }
        }
    }

    protected virtual void MoveFinished() {
    }

    protected virtual void MoveStart() {

    }

    protected virtual void NoPath() {
    }

    public virtual bool MoveTo(Vector3 v3) {
        // Area mask 1 keeps only NavMesh area index 0.
        bool find = NavMesh.CalculatePath(_transform.position, v3, 1, path);
        if (find) {
            // CalculatePath can return true for a partial path, so a path whose last corner stops
            // short of the target is rejected here.
            if (Vector3.Distance(v3, path.corners[path.corners.Length - 1]) > PATH_DISTANCE) {
                find = false;
            }
        }

        if (find) {
            MoveStart();
            moving = true;
            // Corner 0 is the start position, so movement heads for corner 1.
            movePoint = 1;
            float newRotation = Mathf.Atan2(path.corners[movePoint].x - _transform.position.x, path.corners[movePoint].z - _transform.position.z) * Mathf.Rad2Deg;
            _transform.localEulerAngles = new Vector3(0, newRotation, 0);

            moveDist = Vector3.Distance(_transform.position, path.corners[movePoint]);

        } else {
            NoPath();
        }
        return find;
    }

    public float GetDistanceTo(Vector3 v3) {
        float distance = 0;
        bool find = NavMesh.CalculatePath(_transform.position, v3, 1, pathTest);
        if (find) {
            if (Vector3.Distance(v3, pathTest.corners[pathTest.corners.Length - 1]) > PATH_DISTANCE) {
                find = false;
            }
        }
        if (find) {
            // Sums the leg lengths, so corners (0,0,0), (3,0,0) and (3,0,4) give 3 + 4 = 7. A
            // result of 0 means either no full path or no distance to travel.
            for (int i = 1; i < pathTest.corners.Length; i++) {
                distance += Vector3.Distance(pathTest.corners[i - 1], pathTest.corners[i]);
            }
        }

        return distance;
    }

    public bool IsPathToV3(Vector3 v3) {
        bool find = NavMesh.CalculatePath(_transform.position, v3, 1, pathIs);
        if (find) {
            if (Vector3.Distance(v3, pathIs.corners[pathIs.corners.Length - 1]) > PATH_DISTANCE) {
                find = false;
            }
        }
        return find;
    }
	
}
