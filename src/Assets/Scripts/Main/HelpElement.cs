using UnityEngine;

// объект обучения в контроллере
public class HelpElement : MonoBehaviour
{
	// типы эффектов действия
	public enum TipEvent
	{
		None,
		// начало стойки здания
        buidSelectBuilding, 
		// обработка клика в кнопку постройки
		clickInBuildBuilding,
		// улучшение старого здания
		eventUpOldBuilding,
		// старт формы строительства дороги
		startBuidRoad,
		// рабочий поехал в контур дома
		homePopulationFoundStructure,
		// рабочий выполнил отображение растущей пшеницы
		eventWorkFarm,
		// код работы только в контур кнопки на которую указывает стрелка
		clickInBuildingOfArrow,
		eventIsFlour,
		// первый пожар
		firstFire,
		// первое нападение бандитов
		firstBandits,
		// взятие "брони"
		takeArmor,
	}
	
    // показать графику интерфейса обучения
    public bool showGUI;
    // текст в окошке обучения
    public Mesh textGUI;
    // материал картинки текста 
    public Material textMat;
    // лицо обучающего персонажа
    public Faces face;
    // позиция обучающего гуи перса
    public GUICharactersPosition facePos;
    // скрыть обучающий диалог
    public bool hideDialog;
    // скрыть обучающий диалог в конце обучения
    public bool hideDialogOnEnd;
    // скрыть лицо обучения
    public bool hideFace;
    // скрыть лицо обучения после обучения
    public bool hideFaceOnEnd;
    // спрятать всех обучающих
    public bool allHideFace;
    // показать обучающую кнопку
    public bool showButtonNext;
    // пауза обучения
    public float pause;
    // блокировка кликов на любые здания
    public bool blockClickOnJob;
    // клик доступен только в определённое место
    public Job job;
    public bool clickOnJob;
    // эффект возникает когда работа достигает статуса
    public JobStatus waitingJobStatus;
    // ожидания клика только по определённой работе
    public Jobs waitingClickOnJobs;
    // ожидание рабочего без работы
    public bool waitingFreeWorker;
    // ожидание спавна поезда для активации быстрых цен
    public bool fastTrainShow;
    // пропустить обучение если таймера нет
    public bool skipIsNoTimer;
    // завершить вывод этапа обучения по завершению остановки поезда на семафоре
    public bool endOnSimaphoreStopTrain;
    public Goods goodsWaiting; // ожидание сырья
    public int goodsCount; // достаточное кол-во сырья
    public bool goodsIs; // достаточно сырья или нет для продолжения обучения
    public JobMail showMail; // ожидание выполнения письма с определённым эффектом
    // во всех остальных случаях используется прокрутка по кнопкам 
    
	// стрелки на экране
	public bool arrowOnGUI;
    // на какой объект указывают стрелки
	public Transform[] arrowIn;
	public Vector3 arrowMoveCeter;
    // углы поворота стрелки
	public float[] arrowAngle;
    
    // завершить обучение без действий
	public bool endInActivate;
	
	// эвент на котором обучение ставится на паузу
	public TipEvent tipEvent;
	
    // играть звук клика в обучении
    public bool playFx; 
    
    public bool showClickToStart;
    public bool skipClickToStart;
	
	// ссылку для статичного вызова
	private static HelpElement _this;
	// вызов действий обучения пореходу к следующему этапу
	public static void Events(MGUIButton button)
	{
		if (_this != null)
		{
		}
	}
	// завершить обучение
	public static void EventEndHelpElement()
	{
		// Ends only the running step. It is a no-op when none is running.
		if (_this != null) _this.EndHelpElement();
	}
	
	
    // ссылка на контроллер обучения
	private HelpController helpController;
	// запущено определённое обучение или нет
	private bool activate;
	void Update()
	{
		// All end conditions are suspended while the game is paused.
		if (activate && !TimePause.Pause)
		{
			// таймер ожидания котрый завершит текущую обучающую ивент
			if (pause > 0)
			{
				// pause is counted down on the component itself, so the wait is used up after one
				// run.
				pause -= Time.deltaTime;
				if (pause <= 0)
				{
					EndHelpElement();
				}
			}
			// вызов завершения обучения кликом по кнопке, которая меняет  обучения
			if (showButtonNext && ControllerInput.Push)
			{
				EndHelpElement();
			}
			// если работа определённого состояния - завершить обучение
			if (waitingJobStatus != JobStatus.None && job != null)
			{
				if (job.Status == waitingJobStatus)
				{
					EndHelpElement();
				}
			}
			// проверка наличия сырья
			if (goodsWaiting != Goods.None)
			if (Bank.IsGoods(goodsWaiting, goodsCount) == goodsIs)
			{
				EndHelpElement();
			}
			if (waitingFreeWorker)
			if (BuildingWorkCenter._this.IsFreeWorker)
			{
				EndHelpElement();
			}
			if (fastTrainShow)
			{
				// Fires once. The flag is cleared on the component itself.
				ControllerRent._this.ActivateRent();
				fastTrainShow = false;
			}
			if (endOnSimaphoreStopTrain)
			if (JobSimaphore.IsTrain)
			{
				EndHelpElement();
			}
		}
	}
	
	// выключение обучения
	public void Deactivate()
	{
        // Clears only this step's state and the controller's click rules. It does not start the
        // next step.
        ControllerInput.Clear();
		// выключение ссылки на элемент обучения
		_this = null;
		activate = false;
		// отключение блокировки кликов на любые здания кроме ожидаемого
		helpController.BlockClickOnJob = false;
		// отключение блокировки вызова окна выбора здания
		helpController.SetClickOnJob = false;
		// очистка позиции обучения
		helpController.SetJob(null);
		// сброса ожидания доступа на здания с определённым типом
		HelpController.WaitingClickOnJobs = Jobs.None;
	}
	// завершение обучения
	public void EndHelpElement()
	{
		// This guard makes ending idempotent, so repeated triggers advance the tutorial only once.
		if (!activate) return;
		// при условиях показать обучение (текст, лицо, анимация лица)
		if (hideDialogOnEnd) GUICharactersGame._this.HideDialog(facePos);
		if (hideFaceOnEnd) GUICharactersGame._this.HideFace(facePos);
		
		// отключить обучение
		Deactivate();
		// включить следующее обучение
		helpController.NextElement();
	}
	
	// активация обучения в заданной позиции
    // hc - контроллер обучения
	public void Activate(HelpController hc)
	{
		// код необходимый для доступа к обращению действий с обучением
		activate = true;
		_this = this;
		helpController = hc;
		// код активации обучения в интерфейсе
		helpController.Show = showGUI;
		// код активации доступа по клику на работы
        helpController.BlockClickOnJob = blockClickOnJob;
		// код блокировки доступа по клику на работы
	    helpController.SetClickOnJob = clickOnJob;
		// вкл. блокировку доступа к заданной работе
		helpController.SetJob(job);
		// исп. блокировки доступа к работам нескольких типов
		HelpController.WaitingClickOnJobs = waitingClickOnJobs;
		
		// при условиях в обучении
		// активация лица обучения
		if (face != Faces.None) GUICharactersGame._this.ShowFace(face, facePos);
		// активация диалога окна обучения
		if (textGUI != null) GUICharactersGame._this.ShowDialog(textGUI, textMat, facePos);
		// скрыть диалог обучения
		if (hideDialog) GUICharactersGame._this.HideDialog(facePos);
		// скрыть лица обучения
		if (hideFace) GUICharactersGame._this.HideFace(facePos);
		// активация показа кнопки перехода к следующему этапу обучения
		if (facePos != GUICharactersPosition.None)
		if (showButtonNext) GUICharactersGame._this.ShowButtonNext(facePos);
		else GUICharactersGame._this.HideButtonNext(facePos);
		if (showClickToStart) GUILevelTimer.ActivateClickToStart();
		if (skipClickToStart) GUILevelTimer.SkipClickToStart();
		// Runs after the face and dialog calls above, so it overrides them.
		if (allHideFace) GUICharactersGame._this.HideAll();
		
		// во всех случаях смена стрелок
		helpController.ArrowsHide();
		// при наличии
        // активация каждой стрелки под соответствие объекта
		for (int i=0; i<arrowIn.Length; i++)
		{
			helpController.arrow[i].SetArrowIn(arrowIn[i], arrowAngle[i], arrowMoveCeter, arrowOnGUI);
		}
		
		// пропуск если таймера нет
		if (skipIsNoTimer && !BalanceLevel._this.isTimer) 
		{
			// The next step starts inside this call. The rest of this method still runs
			// afterwards, and a second EndHelpElement is ignored by the guard.
			EndHelpElement();
			// Cleared on the component, so no click sound plays for a skipped step.
			playFx = false;
		}
		
		if (playFx)
		{
			helpController.PlayFX();
		}
		
		// проигрывание писем с с эффектом
		if (showMail != null)
		{
			ControllerJobMail.ShowInHelp(showMail);
		}
		
		// завершить сразу же если проиходит относительно уровня сложности и если ожидания нет
		if (endInActivate) EndHelpElement();
	}
}
