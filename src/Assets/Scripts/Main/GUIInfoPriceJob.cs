using UnityEngine;

// цена работы и что она даёт
public class GUIInfoPriceJob : GUIInfoElement
{
	// линия цены (заголовок 0) и линия товаров работы (заголовок 1)
	public GUIInfoElementLineIco[] lines;
	
	// активация
	public override void Activate(GUIInfo info, Job job)
	{
		base.Activate(info, job);
		// Hidden first, so a job without pay goods or barter goods does not keep the line of the
		// job shown before.
		ClearLines();
		
		// цена работы
		if (job.balance.payGoods.Length > 0)
		{
			lines[0].Set(job.balance.payGoods, job.balance.payCount, MGUINumberColor.Default, 0);
		}
		// что даёт работа
		if (job.balance.barterGoods.Length > 0)
		{
			lines[1].Set(job.balance.barterGoods, job.balance.barterCount, MGUINumberColor.Default, 1);
		}
	}
	
	// скрыть линии
	public void ClearLines()
	{
		foreach (GUIInfoElementLineIco l in lines) l.Show = false;
	}
	
	// отключение объекта
	public override bool Show
	{
		set
		{
			base.Show = value;
			if (!value)
			{
				ClearLines();
			}
		}
	}
}
