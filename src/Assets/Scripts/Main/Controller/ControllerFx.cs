/*
 * Spawns effect prefabs by type at a world position, through a scene instance set in Awake.
 */
using UnityEngine;

public class ControllerFx : MonoBehaviour 
{
    #region vars
    public FxType[] listType;
    public GameObject[] listPref;

	private static ControllerFx _this;
	#endregion

	#region Awake Start Update
	private void Awake() 
	{
		_this = this;
	}
    private void OnDestroy()
    {
        _this = null;
    }
	#endregion

	public static void Add(FxType t, Vector3 pos)
	{
		// The FxType value indexes listPref directly, so the prefabs must be listed in enum order.
		Instantiate(_this.listPref[(int)t], pos, new Quaternion());
	}
}
