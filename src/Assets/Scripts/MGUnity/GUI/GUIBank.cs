/*
 * Static front for the bank display. The scene instance registers itself in Awake, and updates go
 * to the element at (int)goods - 1, so Goods value 1 maps to element 0. Calls made before Awake or
 * after destroy reach a null instance.
 */
using UnityEngine;

public class GUIBank : MonoBehaviour 
{
	public GUIElementBank[] listElements;

    private float lineX;

    private static GUIBank _this;
	private void Awake()
	{
		_this = this;
	}
    private void OnDestroy()
    {
        _this = null;
    }

    public static void UpdateValue(Goods goods, int num)
    {
        _this.SetValue(goods, num);
    }

    private void SetValue(Goods goods, int num)
	{
		listElements[(int)goods - 1].SetNumber (num);
        listElements[(int)goods - 1].PlayFX();
	}
    public static void PlayFXNotGoods(Goods[] goods)
    {
        foreach (Goods g in goods)
        {
            // Plays the red effect on the element for each listed goods.
            _this.listElements[(int)g - 1].PlayRedFX();
        }
    }
}
