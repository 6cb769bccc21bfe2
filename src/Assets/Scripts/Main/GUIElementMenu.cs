using UnityEngine;

public class GUIElementMenu : MonoBehaviour
{
	// кнопка
	public MGUIButton button;

	void Start()
	{
		// активация событий кнопки
		button.eventPushOnButton += Click;
	}

	// событие нажатия на кнопку
	private void Click(MGUIButton b)
	{
		// загрузить меню
		MGUIPanelLoader.LoadPanel(MGUIPanels.Menu);
	}
}
