using UnityEngine;

/// <summary>
/// Коллекционный компонент для массивов Vector3
/// </summary>
public class PointsCollection : MonoBehaviour 
{
    /// <summary>
    /// This class only holds data and has no behaviour of its own.
    /// </summary>
    public Vector3[] vectors;
}
