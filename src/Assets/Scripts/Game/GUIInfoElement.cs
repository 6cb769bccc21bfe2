using UnityEngine;

// элемент гуи инфо о работе
public class GUIInfoElement : MonoBehaviour
{
	// коэфициент сжатия панели при включении подложки гуиинфо
	private const float SIZE_UP_PANEL = 0.6f;
    // показывать ли указатель инфо панели
    public bool showArrow;
    // id подложки инфо панели
    public int fonID;
    // время автоматического завершения показа панели
    public float timeToClose;
    public Mesh meshIco;
    public Mesh meshDescription;
    public MeshRenderer[] renders; // все рендера
    
	protected float timerClose;
	
    // свойство отображения объекта в панели (скрыть или показать)
    protected bool showing;
    
	void Awake()
	{
	}
	
	void Start()
	{
		// Elements start hidden. Only Activate makes them visible.
		Show = false;
	}
	
	protected virtual void Update()
	{
		// The close timer counts only while the element is shown. A timeToClose of zero or less
		// never closes it automatically.
		if (showing)
		// таймер закрытия
		if (timerClose > 0)
		{
			if ((timerClose -= Time.deltaTime) <= 0f)
			{
				// GUIInfo.Clear hides every element, this one included, which sets showing to
				// false through Show.
				GUIInfo.Clear();
			}
		}
	}
	
    // свойство вывода объекта в активное состояние
	public virtual bool Show
	{
		set
		{
			// запомнить цель скрытия объекта скрыт или нет
			showing = value;
			// очистка текста если панель выключается
			if (!value)
			foreach (MGUINumberCollectionLine n in GetComponentsInChildren<MGUINumberCollectionLine>())
			{
				n.Clear();
			}
			// отображение обьекта согласно заданного значения
			foreach (MeshRenderer r in renders) r.enabled = value;
		}
	}
	// отображение объекта
	public virtual void Activate(GUIInfo info, Job job)
	{
		// активация панели показа работы с определённой
        // иконкой и декрипшеном
        if (meshIco != null || meshDescription != null)
        {
            info.SetIcoAndDescription(meshIco, meshDescription);
        }
        else
        {
            // если icon и description не указаны - берётся то что записано в работе
            info.SetIcoAndDescription(job);
        }
        info.ShowArrow = showArrow;
        info.SetFone(fonID);
        timerClose = timeToClose;
        // The panel settings above are applied before the element is made visible.
        Show = true;
	}
}
