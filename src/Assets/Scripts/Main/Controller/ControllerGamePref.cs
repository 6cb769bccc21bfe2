/*
 * Scene-wide holder for the goods-gain popup prefab, reached through the static _this.
 */
using UnityEngine;

public class ControllerGamePref : MonoBehaviour 
{
	public GameObject prefFXGoodsAdd;

	public static ControllerGamePref _this;

	private void Awake()
	{
		_this = this;
	}
    private void OnDestroy()
    {
        _this = null;
    }
}
