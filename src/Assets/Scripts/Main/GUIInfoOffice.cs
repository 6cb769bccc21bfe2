using UnityEngine;

// информация об офисе
public class GUIInfoOffice : GUIInfoPriceJob
{
	// стоп цена - цена при которой здание офиса не может быть улучшено
    public Mesh[] stadiaStop;
    // улучши это
    public Mesh[] stadiaUpdade;
    // иконки с описанием что за здание 
    public Mesh[] sdadiaIcons;
	
    // обновление информации при активации информации об офисе
	public override void Activate(GUIInfo info, Job job)
	{
        // The base sets the icon and description first. The calls below replace them.
        base.Activate(info, job);
        BuildingWorkCenter office = (BuildingWorkCenter)job;
        // GetLevel indexes all three arrays, so each needs an entry per level.
        if (office.Status == JobStatus.JobEnd)
        {
            info.SetIcoAndDescription(sdadiaIcons[office.GetLevel], stadiaStop[office.GetLevel]);
        }
        else
        {
            info.SetIcoAndDescription(sdadiaIcons[office.GetLevel], stadiaUpdade[office.GetLevel]);
        }
        
        // если уровень достиг своего максимума - выключить панели
        if (office.GetLevel+1 == BalanceLevel._this.officeMaxLevel) 
		{
			ClearLines();
			info.ShowArrow = false;
		}
	}
}
