using UnityEngine;

// информация о заводеских рабочих месах
public class GUIInfoFactoryJob : GUIInfoElement
{
	// ссылка на объект линии времени
	public Renderer lineRender;
	public Transform line;
	
	// ссылка на работу завода
	private JobFactory jobFactory;
	// активация элемента
	public override void Activate(GUIInfo i, Job job)
	{
		base.Activate(i, job);
		
		// A null job casts to null and skips the line. A job of another type throws
		// InvalidCastException.
		jobFactory = (JobFactory)job;
		if (jobFactory != null)
		{
			// установка таймера продолжительности строительства
			SetLineRent = jobFactory.GetTimeWorking;
		}
	}
	
	// обработка линии таймера работы
	protected override void Update()
	{
		base.Update();
		
		// если есть jobFactory - продолжить работу обработки изменения таймера строительства
		if (showing && jobFactory != null) SetLineRent = jobFactory.GetTimeWorking;
	}
	
	// отображение линии строительства производства работы
	public bool ShowLine
	{
		set
		{
			lineRender.enabled = value;
		}
	}
	// установка размера линии строительства производства работы
	public float SetLineRent
	{
		set
		{
			// The value becomes the x scale directly, so 1 is full length.
			line.localScale = new Vector3(value, 1f, 1f);
		}
	}
	
	// переопределение свойства отображения объекта
	public override bool Show
	{
		set
		{
			base.Show = value;
			ShowLine = value;
			// The job is dropped on hide so Update stops rescaling the line.
			if (!value) jobFactory = null;
		}
	}
}
