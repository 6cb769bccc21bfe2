using UnityEngine;

public class GUILevelTimer : MonoBehaviour
{
	// процент прохождения времени при котором цвет меняется на красный
	private const float PROCENT_TIMER_TO_RED = 0.7f;
	
	// графические элементы зелёной линии таймера
	public Transform lineGreen;
	// свойство запуска или остановки работы таймера
	public bool goTimer = true;
	// графические элементы красной линии таймера
	public Transform lineRed;
	public Renderer renderLineGreen;
	// иконка зелёного времени уровня
	public Renderer renderMiniLineGreen;
	// иконка красного времени уровня
	public Renderer renderMiniLineRed;
	
	// иконка того что уровень завершить не нужно
    public Renderer renderNoTimer;
	
	// таймер
	private float timer;
	// полное время уровня
	private float fullTimer;
	// время зоны таймера
	private float maxTimer;
	// время зоны краснго таймера
	private float maxTimerRed;
	// зона красного таймера
	private bool redZone;
	
	// надпись кликнуть для старта
	public Renderer rClickToStart;
	// активирована ли надпись 
	private bool clickToStart;
	private bool activateClickToStart;
	private float timerTOClickToStart;
	public IcoScalePingPong scaleClickToStrat;
	
	// ссылка на объект
	private static GUILevelTimer _this;
	void Awake()
	{
		_this = this;
	}
	void OnDestroy()
	{
		_this = null;
	}
	
	// запуск таймера
	void Start()
	{
		// The level time is split into green and red zones. For example, 100 s gives 70 s green
		// and 30 s red.
		maxTimer  = BalanceLevel._this.timer * PROCENT_TIMER_TO_RED;
		maxTimerRed = BalanceLevel._this.timer - maxTimer;
        
		timer = maxTimer;
		
		goTimer = BalanceLevel._this.isTimer;
		
		// если включён режим без времени
		if (goTimer) goTimer = !Profile.GetBool(Profile.Keys.GameModeNoTime, true);
		
        // если таймер не используется - включаем иконку без таймера
		renderNoTimer.enabled = !goTimer;
		
		// активация надписи кликнуть для старта, если обучение не активно
		if (!HelpController.Activate())
			ActivateClickToStart();
		else
		{
			scaleClickToStrat.play = false;
			rClickToStart.enabled = false;
		}
	}

	void Update()
	{
		// если нужно активировать активацию старта и она ещё не завершена
		if (activateClickToStart && !clickToStart)
		{
			// время до появлв. кликнуть для старта 
			if ((timerTOClickToStart += Time.deltaTime) >= 0.2f)
			if (ControllerInput.AnyKey)
			{
				// The starting press is consumed here.
				ControllerInput.Clear();
				JobController._this.ClearPushing();
				clickToStart = true;
				
				scaleClickToStrat.play = false;
				rClickToStart.enabled = false;
			}
		}
		
		// если таймер используется
		if (BalanceLevel._this.isTimer && goTimer && clickToStart && timer > 0)
		{
			// запуск отображения таймера
			timer -= Time.deltaTime;
			fullTimer += Time.deltaTime;
			
			// Clamped so the bar scale never goes negative.
			if (timer <= 0) timer = 0;
			
			// масштабирование иконки таймера для красного и зелёного цветов
			if (!redZone)
			{
				// Scale is the remaining fraction of the current zone. For example, 35 of 70 s
				// gives 0.5.
				lineGreen.localScale = new Vector3(timer / maxTimer , 1f, 1f);
			}
			else
			{
				lineRed.localScale = new Vector3(timer / maxTimerRed , 1f, 1f);
			}
			
			// если время исчерпано - соответсвующие действия
			if (timer <= 0)
			{
				// если до красной зоны не дошли
				if (!redZone)
				{
					// начало работы в красной зоне
					LevelRedTime();
				}
				else
				{
					// конец уровня по времени
					EndLevelTime();
				}
			}
		}
	}
	// метод обработки окончания времени
	private void EndLevelTime()
	{
		// остановка процесса таймера
		goTimer = false;
		ControllerMusic.GameOver();
		
		// выключение иконок
		renderMiniLineRed.enabled = false;
		
		// загрузка панели завершения времени
		MGUIPanelLoader.LoadPanel(MGUIPanels.TimeOver);
	}
	// метод обработки перехода в красную зону
	private void LevelRedTime()
	{
		// звук красной зоны
		ControllerMusic.TimeOver();
		
		// состояни красной зоны
		redZone = true;
		// смена иконок отображения состояния таймера
		renderMiniLineGreen.enabled = false;
		renderMiniLineRed.enabled = true;
		// смена элементов шкалы таймера
		renderLineGreen.enabled = false;
		// перезапуск шкалы таймера
		timer = maxTimerRed;
	}
	// возвращает задана ли красная зона
	public static bool GetRedZone()
	{
		if (_this != null) return _this.redZone;
		return false;
	}
	// возвращает сколько осталось времени
	public static float GetTimer()
	{
		if (_this != null) return _this.timer;
		return 0;
	}
	// возвращает сколько одного процента исп. времени
	public static float GetFullTimeEnd()
	{
		// Fraction of the total level time used. For example, 50 of 100 s gives 0.5.
		if (_this != null) return _this.fullTimer / BalanceLevel._this.timer;
		return 0;
	}
	// остановка таймера
	public static void StopTimer()
	{
		if (_this != null) _this.goTimer = false;
	}
	
	// проверка может ли пользователь начинать играть
	public static bool ClickToStart
	{
		get {
			// Unlike the getters above, this requires the instance.
			return _this.clickToStart;
		}
	}
	// активация клик для старта
	public static void ActivateClickToStart()
	{
		// Input is cleared so an earlier press is not taken as the start click.
		ControllerInput.Clear();
		_this.activateClickToStart = true;
		_this.scaleClickToStrat.play = true;
		_this.rClickToStart.enabled = true;
	}
	// скипание клик для старта
	public static void SkipClickToStart()
	{
		// Starts the timer without waiting for input.
		_this.clickToStart = true;
		_this.scaleClickToStrat.play = false;
		_this.rClickToStart.enabled = false;
	}
}
