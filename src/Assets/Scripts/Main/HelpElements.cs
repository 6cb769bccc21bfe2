using UnityEngine;

// массив элементов обучения
public class HelpElements : MonoBehaviour
{
	public static HelpElements _this; // ссылка для обученя вне контроллера
	// массив элементов 
	public HelpElement[] elements;
    void Awake()
	{
		// HelpController reads this in its Start to get the step list.
		_this = this;
	}
	void OnDestroy()
	{
		_this = null;
	}
	// удаление значка обучения
	public static void Remove()
	{
		// если значек содержится
		if (_this != null)
		// удалить ксон обучения
		Destroy(_this.gameObject);
	}
}
