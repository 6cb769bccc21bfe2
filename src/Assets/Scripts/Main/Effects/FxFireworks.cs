/*
 * Fires a short burst of fireworks with sounds around its own position, then destroys itself.
 */
using UnityEngine;

public class FxFireworks : MonoBehaviour
{
    #region vars
    private const float TIMER_TO_NEXT = 0.3f;
    private const int   COUNT_FIREWORKS = 3;

    public GameObject prefFireworks;
    public AudioClip clipStart;
    public AudioClip[] clipBoom;

    private float timer;
    private int   count;

    private Transform _transform;
    #endregion

    #region Start Update
	private void Start()
	{
        _transform = transform;
        Sound.Play(clipStart);
	}
    private void Update()
    {
        // The timer starts at zero, so the first firework fires on the first frame; the rest
        // follow 0.3 seconds apart, and the object is destroyed after the third.
        if ((timer -= Time.deltaTime) <= 0)
        {
            Add(GetRnd());
            timer = TIMER_TO_NEXT;
            if ((count += 1)  >= COUNT_FIREWORKS)
            {
                Destroy(gameObject);
            }
        }
    }
    #endregion

    private Vector3 GetRnd()
    {
        float cameraY = 3f;
        Vector3 pos = _transform.position + Random.insideUnitSphere;
        // Height is fixed at 3, and z is pulled back by 3 from a random point within one unit of
        // the object.
        return new Vector3(pos.x, cameraY, pos.z - cameraY);
    }
    private void Add(Vector3 pos)
    {
        Sound.Play(clipBoom);
        Instantiate(prefFireworks, pos, new Quaternion());
    }
}
