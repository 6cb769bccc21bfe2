using UnityEngine;

// информация об отсутствии работника для завода
public class GUIInfoNoWorker : GUIInfoElement
{
    // ревизия обновления информации об свободных работниках в кэшированном гуи контроллере
	protected override void Update()
	{
		base.Update();
		// While shown, the whole info panel closes as soon as any free worker exists.
		if (showing)
		if (BuildingWorkCenter._this.IsFreeWorker)
		{
			GUIInfo.Clear();
		}
	}
}
