using UnityEngine;

/// <summary>
/// Движение объекта + переключение на ини-позицию по достижению нужного места
/// </summary>
public class ScrollingMovePlask : MonoBehaviour 
{
    public float speed;
    public float moveToX;
    public Vector3 setPosOnEnd;
    private Transform _transform;

    void Start()
    {
        _transform = transform;
    }

    void Update()
    {
        transform.Translate(new Vector3(speed * Time.deltaTime, 0, 0));
        // Once local x reaches moveToX the object jumps to setPosOnEnd, which repeats the scroll.
        if (_transform.localPosition.x >= moveToX)
        {
            _transform.localPosition = setPosOnEnd;
        }
    }
}
