using UnityEngine;

public class HelpSkipBut : MonoBehaviour
{
    // кнопка вывода обучения
	public MGUIButton skipHelp;
    // массив всех графиков обучения
    public Renderer[] renders;
	
    // ссылка на объект
	private static HelpSkipBut _this;
	void Awake()
	{
		_this = this;
	}
	void OnDestroy()
	{
		_this = null;
	}
	
    // создать и активировать события
	void Start()
	{
		skipHelp.eventPushOnButton += SkipHelp;
		// установка состояния на показ в соответствии с нахождением обучения в активном состоянии
		Show = HelpController.Activate();
	}
	
	// событие пропуска обучения
	private void SkipHelp(MGUIButton b)
	{
		HelpController.Skip();
		Show = false;
	}
	
	// свойство показа объекта обучения
	bool Show
	{
		set
		{
			// When hidden, the button is blocked and its collision is off.
			skipHelp.BlockButton = !value;
			skipHelp.SetCollision = value;
			foreach (Renderer r in renders) r.enabled = value;
		}
	}
	
	// скрыть
	public static void Hide()
	{
		// Requires the instance. HelpController calls this after the last step.
		_this.Show = false;
	}
}
