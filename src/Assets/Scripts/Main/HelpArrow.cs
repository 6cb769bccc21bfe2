using UnityEngine;

// свойство показа стрелки на экране
public class HelpArrow : MonoBehaviour
{
    // растояние до камеры
    public float distentionZ;
    // трансформ стрелки
    public Transform arrowTransform;
    // камера 
	private Camera cam;
    // объект показывается с анимацией или его просто ставят в позицию
	private bool activate;
    // кэширование трансформ контроллера
	private Transform _transform;
    
    // анимация стрелки показа
	private Vector3 startY;
	private Vector3 goTo;
	private bool downing;
    
	void Awake()
	{
        useGUILayout = false;
		_transform = transform;
		// Needs an object tagged CameraGUI with a Camera when Awake runs, otherwise this throws.
		cam = GameObject.FindGameObjectWithTag("CameraGUI").GetComponent<Camera>();
	}
	
	void Start()
	{
		// The bob runs between this rest position and 0.5 above it.
		startY = arrowTransform.localPosition;
		goTo = startY + new Vector3(0, 0.5f, 0);
	}
	// обработка анимации и позиции стрелки
	void Update()
	{
		if (activate) 
		{

			// вертикальная анимация объекта стрелки
			UpdatePosition();
			if (!downing)
			{
				// Rises at 4 units/s, reaching the top in about 0.125 s. It then eases back at 5 ×
				// deltaTime until within 0.05 of rest.
				arrowTransform.localPosition += new Vector3(0f, 4f * Time.deltaTime, 0f);
				if (goTo.y - arrowTransform.localPosition.y <= 0) downing = !downing;
			}
			else
			{
				arrowTransform.localPosition = Vector3.Lerp(arrowTransform.localPosition, startY, 5f * Time.deltaTime);
				if (Vector3.Distance(arrowTransform.localPosition, startY) <= 0.05f)
				{
					downing = !downing;
				}
			}
		}
	}
	
    // установка качественный указатель 
	private Transform pointIn; // объект на который направить
    private bool guiPosition; // используется для позиционирования объектов в гуи
	private Vector3 moveV3 = new Vector3(); // смещение
	/// <summary>
	/// a is the z rotation in degrees and v3 is added to the target position. A null tr hides the
	/// arrow and stops its updates.
	/// </summary>
	public void SetArrowIn(Transform tr, float a, Vector3 v3, bool guiPos)
	{
		guiPosition = guiPos;
		// если объект указан
		pointIn = tr;
		if (tr != null)
		{
			// установка угла поворота стрелки в соответствии с заланным
			_transform.localEulerAngles = new Vector3(0, 0, a);
			moveV3 = v3;
			
			// показ объекта
			Show = true;
			activate = true;
			// Positioned immediately so the first shown frame is already at the target.
			UpdatePosition();
		}
		else
	   	{
            // если объект не найден просто спрятать объект стрелки
			Show = false;
			activate = false;
		}
	}
	
    // показать или скрыть объект
	public bool Show
    {
        set
        {
            arrowTransform.renderer.enabled = value;
        }
    }
	
	// обновить позицию стрелки
	public void UpdatePosition()
	{
		Ray ray;
		if (!guiPosition)
		{
			// World targets are projected through the main camera, GUI targets through the GUI
			// camera. The ray from the GUI camera places the arrow at distentionZ.
			ray = cam.ScreenPointToRay(Camera.main.WorldToScreenPoint(pointIn.position + moveV3));
		}
		else
		{
			ray = cam.ScreenPointToRay(cam.WorldToScreenPoint(pointIn.position + moveV3));
		}
		_transform.position = ray.GetPoint(distentionZ);
        // если объект расположен в интерфейсе - позиция смещается
		if (guiPosition) _transform.position += new Vector3(0, 0, -0.2f);
	}
}
