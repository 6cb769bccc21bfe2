using UnityEngine;

public class GUIElementBank : MonoBehaviour
{
	// иконки и меши
	public Goods[] goodsMeshIco;
	public Mesh[] meshIco;
	public MeshFilter icoMeshFilter;

	// рендер иконки без номера
	public Renderer render;
	
	// визуальные номера
	public MGUINumberCollectionLine number;

	// стартовый товар
	private Goods startGoods;
	private int startNum;
	
	/// <summary>
	/// Create can store a start item before Start runs. Start then applies it once, unless it is
	/// None.
	/// </summary>
	void Start()
	{
		// старт одной функции
		if (startGoods != Goods.None)
		{
			Set(startGoods, startNum);
		}
	}
		
	// --- Иконки ---
	//  установка иконки
	public void SetIco(Goods g)
	{
		ShowIco = true;
		// goodsMeshIco and meshIco are parallel arrays. There is no break, so a duplicate entry
		// uses the last match. With no match the previous mesh stays, but the icon is still shown.
		for (int i=0; i<goodsMeshIco.Length; i++)
		{
			if (goodsMeshIco[i] == g) 
				icoMeshFilter.mesh = meshIco[i];
		}
	}
	
	// --- Число ---
	//  установка визуального числа
	public void SetNumber(int i)
	{
		number.SetNumber(i);
	}
	// установка визуального числа с цветом
	public void SetNumber(int i, MGUINumberColor col)
	{
		number.SetNumber(i, col);
	}
	
	// --- обща система управления
	// установить товар
	public void Set(Goods goods, int num)
	{
		SetIco(goods);
		SetNumber(num);
    }
	// установить товар
	public void Set(Goods goods, int num, MGUINumberColor col)
	{
		SetIco(goods);
		SetNumber(num, col);
    }
	// стартовый товар
	public void Create(Goods goods, int i)
	{
		startGoods = goods;
		startNum = i;
	}
	// очистка всех данных
	public void Clear()
	{
		number.Clear();
		ShowIco = false;
	}
    // отображение иконки
    private bool ShowIco
    {
        set
        {
            if (render != null) render.enabled = value;
        }
    }
	
	
	// --- дополнительная анимация объекта ---
	private Transform _transform;
	// проигрывать фх
	private bool playFx;
	private bool playFxStadia;
	private float playFxScale;
	void Awake()
	{
		_transform = transform;
	}
	// проигрывание
	public void PlayFX()
	{
		playFx = true;
		playFxScale = 0;
		playFxStadia = false;
		// Restarting resets scale to 1, so a second call mid-animation begins again from the
		// start.
		_transform.localScale = new Vector3(1f, 1f, 1f);
	}
	// проигрывать анимацию с красным цветом
	bool playRedFx;
	float playRedFxTime;
	public void PlayRedFX()
	{
		PlayFX();
		
		number.SetColor(MGUINumberColor.Red);
		
		// The red colour lasts 0.3 s and then returns to Default. This runs independently of the
		// scale pulse.
		playRedFxTime = 0.3f;
		playRedFx = true;
	}
	// обработка анимации
	void Update()
	{
		if (playFx)
		{
			if (!playFxStadia)
			{
				// Grows at twice the shrink rate until past 0.15 (about 0.075 s), then shrinks
				// back to 0 (about 0.15 s). The peak can overshoot 1.15 by one frame's step.
				playFxScale += Time.deltaTime * 2f;
				if (playFxScale > 0.15f) playFxStadia = true;
			}
			if (playFxStadia)
			{
				playFxScale -= Time.deltaTime;
				if (playFxScale <= 0)
				{
					playFx = false;
					playFxScale = 0;
				}
			}
			_transform.localScale = new Vector3(1f + playFxScale, 1f + playFxScale, 1f + playFxScale);
		}
		if (playRedFx)
		{
			if ((playRedFxTime -= Time.deltaTime) <= 0)
			{
				playRedFx = false;
				number.SetColor(MGUINumberColor.Default);
			}
		}
	}
}
