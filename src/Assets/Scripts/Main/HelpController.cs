using UnityEngine;

public class HelpController : MonoBehaviour
{
	// список всех стрелок
	public HelpArrow[] arrow;
	public Renderer[] renders;
    public AudioClip fxClip;
    public bool showRentOnSkip;
    public bool showMailOnSkip;
    public bool showClickToStartOnSkip = true;
    public bool skipShowClickToStartOnSkip;
	
	// номер обучения
	private int idElement;
    
	private MGUIButton clickOnlyInButton;
	
	// кнопка пропуска обучения
	private MGUIButton skipHelp;
	// массив этапов обучений
	private HelpElement[] elements;
	// только щелчёк на определённую работу
	private bool blockClickOnJob;
	private bool clickOnJob;
	private Job job;
	private Jobs waitingClickOnJobs;
	void Awake()
	{
		_this = this;
		// The static flag is set in Awake so other objects can read it in their Start.
		activate = true;
	}
	void OnDestroy()
	{
		_this = null;
		// Destroying the controller, on skip or after the last step, turns the flag off.
		activate = false;
	}
	void Start()
	{
		// поиск кнопки отключения обучения
		skipHelp = GameObject.FindGameObjectWithTag("HelpButSkip").GetComponent<MGUIButton>();
		// выключить вывод уровня обучения
		Show = false;
		// активация событий кнопки скипания обучения
		skipHelp.eventPushOnButton += SkipHelp;
		// если файл элементов обучения найден
		if (HelpElements._this != null)
		{
			elements = HelpElements._this.elements;
			NextElement();
		}
	}
	
	// метод выключения обучения
	private void SkipHelp(MGUIButton b)
	{
		// если режим активен
		if (activate)
	    {
			// включение панрели устройств
			if (idElement - 1 >= 0) elements[idElement - 1].Deactivate();
			if (showRentOnSkip) ControllerRent._this.ActivateRent();
			if (showMailOnSkip) ControllerJobMail.HelpModeOff();
			if (skipShowClickToStartOnSkip) GUILevelTimer.SkipClickToStart();
			if (showClickToStartOnSkip) GUILevelTimer.ActivateClickToStart();
        
			// вывести всех персонажей
			GUICharactersGame._this.HideAll();
        
			// Cleared before Destroy, which is deferred, so a repeat skip in the same frame is
			// ignored.
			activate = false;
	        Destroy(gameObject);
		}
	}
	public static void Skip()
	{
		// Requires the instance.
		_this.SkipHelp(null);
	}
	
    // вывести набор графики обучения
	public bool Show
    {
        set
        {
            foreach (Renderer r in renders)
            r.enabled = value;
        }
    }
    
	// убрать все указания на экране
	public void ArrowsHide()
	{
        for (int i=0; i<arrow.Length; i++) arrow[i].Show = false;
	}
	
	// блокировать доступ к работам
	public bool BlockClickOnJob
    { 
        set
        {
            blockClickOnJob = value;
        }
    }
	// задать фокус на опрделённую работу
	public void SetJob(Job j)
	{
		job = j;
	}
	// разрешить клик только на определённую работу
	public bool SetClickOnJob
    {
        set
        {
            clickOnJob = value;
        }
    }
    // перейти к следующему этапу обучения
	public void NextElement()
	{
		// Activates elements[idElement], then advances. A step can end itself inside Activate, so
		// this may recurse through several steps. After the last step the skip button is hidden
		// and the controller destroyed.
		if (idElement < elements.Length)
		{
			// активировать следующий этап обучения
			elements[idElement++].Activate(this);
		}
		else 
		{
			// если обучение закончено
			// отключить кнопку пропуска обучения
            HelpSkipBut.Hide();
			activate = false;
            // уничтожить объект обучения
            Destroy(gameObject);
		}
	}
    // получить текущее обучение
	public HelpElement GetElement
    {
        get
        {
            // Returns the step most recently activated.
            if (activate) return elements[idElement - 1];
            return null;
        }
    }
	
    // запустить фх клика
	public void PlayFX()
    {
        Sound.Play(fxClip);
    }
	
	// активация всех функций обучения объекта
	private static bool activate = false;
	// возвращает активно ли обучение
	public static bool Activate()
	{
		return activate;
	}
	
	// ссылка на контроллер для статичных вызовов
	private static HelpController _this;
	// проверка эвента блокировки кликов на работы
	public static bool IsBlockClickOnJob()
	{
		// Blocking is reported only while the controller exists and is active.
		if (_this != null && activate)
		if (_this.blockClickOnJob) return true;
		
		return false;
	}
	// проверка доступен ли клик на данную работу
	public static Job ClickOnJob()
	{
		// если объект найден и цикл обучения активен и проерка на обучение включена
		if ((_this != null) && activate && _this.clickOnJob) 
			// возвр объект работы
			return _this.job;
		
		return null;
	}
	// обработка ожидания клика на работы определённого типа
	public static Jobs WaitingClickOnJobs
	{
		get
		{
			// Without a controller, reads return None and writes are ignored.
			if (_this != null) return _this.waitingClickOnJobs;
			return Jobs.None;
		}
		set
		{
			if (_this != null) _this.waitingClickOnJobs = value;
		}
	}
}
