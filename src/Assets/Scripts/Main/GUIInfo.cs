using UnityEngine;

/// <summary>
/// Single scene controller. Every static member dereferences _this, so they work only while this
/// object exists.
/// </summary>
public class GUIInfo : MonoBehaviour
{
	// время показа объекта
	private const float TIME_SHOWING = 5f;
    
	// иконка работы
    public MeshFilter ico;
    public MeshFilter description;
    public Jobs[] listJobs;
    public Mesh[] listIconsJob;
    public Mesh[] listDescriptionsJob; // декприпшены
    public Mesh[] listFon;
    public InfoType[] listType;
    public GUIInfoElement[] elements; // все элементы
    public Renderer arrowRender;
    public Renderer fonRender;
    public Renderer icoRender;
    public Renderer descriptionRender;
    public MeshFilter fonMeshFilter;
    private Transform arrowTr;
    private Vector3 arrowPos;
	private float arowX;
	private bool arrowShow;
	private Job showingJob;
    private InfoType openedInfo;
    void Awake()
	{ 
		_this = this;
		arrowTr = arrowRender.transform;
		arrowPos = arrowTr.localPosition;
	}
	
	void OnDestroy()
	{
		_this = null;
	}

	void Start()
	{
		HideAll();
	}
	
    // активация определённого окошка
	public static void Activate(InfoType info, Job job)
	{
		// если не совпадает с показываемым
		if (job != _this.showingJob)
		{
            // отключить все элементы
			Clear();
			// активируем необходимы элемент и запоминаем какой это элемент
			_this.elements[(int)info - 1].Activate(_this, job);
			_this.showingJob = job;
            _this.openedInfo = info;
		}
	}
	void Update()
	{
		if (arrowShow)
		{
			// The offset eases toward 0.3 but wraps to 0 on reaching 0.2. The arrow slides right
			// and snaps back in a loop.
			arowX = Mathf.Lerp(arowX, 0.3f, Time.deltaTime);
			if (arowX >= 0.2f) arowX = 0f;
			arrowTr.localPosition = new Vector3(arrowPos.x + arowX, arrowPos.y, arrowPos.z);
		}
	}
	
    // вкл. или выкл. отображение стрелки
	public bool ShowArrow
	{
		set
		{
			arrowShow = value;
			arrowRender.enabled = value;
		}
	}
    // установка подложки
    public void SetFone(int id)
    {
		// Backing id 0 means no backing. Id n uses listFon[n - 1].
		if (id == 0) fonRender.enabled = false;
		else
		{
			fonRender.enabled = true;
        	fonMeshFilter.mesh = listFon[id - 1];
		}
    }
    // установка иконки работы и ее описания
    public void SetIcoAndDescription(Jobs j)
    {
		icoRender.enabled = true;
		descriptionRender.enabled = true;
        // If the job is not in listJobs, id stays 0 and the first icon and description are shown.
        // All three lists are parallel.
        int id = 0;
        for (int i=0; i<listJobs.Length; i++)
        {
            if (j == listJobs[i])
            {
                id = i;
                break;
            }
        }
        ico.mesh = listIconsJob[id];
        description.mesh = listDescriptionsJob[id];
    }
    // установка произвольной иконки и декрипшена
    public void SetIcoAndDescription(Mesh i, Mesh d)
    {
		// иконка
		if (i != null)
		{
			icoRender.enabled = true;
			ico.mesh = i;
		}
		else icoRender.enabled = false;
		
		// декрипшен
		if (d != null)
		{
			descriptionRender.enabled = true;
	        description.mesh = d;
		}
		else descriptionRender.enabled = false;
    }
    // обработка обновления иконки
    public void SetIcoAndDescription(Job j)
    {
		icoRender.enabled = true;
		descriptionRender.enabled = true;
        ico.mesh = j.GetInfoIcon;
        description.mesh = j.GetInfoDescriptions;
    }
	
    // отключить все элементы окошка
	private void Hide()
	{
		foreach (GUIInfoElement e in _this.elements)
		e.Show = false;
	}
    // полностью очистить контроллер
	private void HideAll()
	{
		foreach (GUIInfoElement e in _this.elements)
		e.Show = false;
		showingJob = null;
		openedInfo = InfoType.None;
		ShowArrow = false;
		// After a full clear the first backing mesh is selected again.
		SetFone(1);
		icoRender.enabled = false;
		descriptionRender.enabled = false;
	}
    // очистить окошко, если показывается информация о работе
	public static void Clear()
	{
		// Does nothing while no job is shown.
		if (_this.showingJob != null)
		_this.HideAll();
	}
    // обновить информацию в окне
	public static void UpdateEvent()
	{
		// Job and type are saved before Clear nulls them. The cleared showingJob then lets
		// Activate pass its mismatch check. With nothing shown, the job is null and Activate does
		// nothing.
		Job j = _this.showingJob;
        InfoType i = _this.openedInfo;
        Clear();
        Activate(i, j);
	}
    // узнать активированное окно инфо если оно есть
    public static InfoType GetOpenInfo
    {
        get
        {
            return _this.openedInfo;
        }
    }
	
	// контроллер в глобальном пространстве
    private static GUIInfo _this;
}
