using UnityEngine;

// отображение списка того какого ресурса чего нехватает на здании
public class GUIInfoNoGoodsJob : GUIInfoElement
{
	public GUIInfoElementLineIco line;
	
	// активация
	public override void Activate(GUIInfo i, Job job)
	{
		base.Activate(i, job);
		// Hiding the line first clears icons from any previous list.
		line.Show = false;
		
		// список не хватающих ресурсов и их количество
		Goods[] notGoods;
		int[] notCounts;
        // запросить и записать данные об не хватающем товаре в соответствии со списком товаров
		Bank.GetNoGoodsList(job.balance.payGoods, job.balance.payCount, out notGoods, out notCounts);
		line.Set(notGoods, notCounts, MGUINumberColor.Red, 2);
        // запустить фх отклонения если отсутствует выделенный товар
        GUIBank.PlayFXNotGoods(notGoods);
        // When reached through GUIInfo.Activate, showingJob is still null here, so Clear does
        // nothing. The 0.01 s timer closes the panel on a following frame instead.
        if (notGoods.Length == 0)
        {
            GUIInfo.Clear();
            timerClose = 0.01f;
        }
	}
	
	// отключение объекта
	public override bool Show
	{
		set
		{
			base.Show = value;
			if (!value)
			{
				line.Show = false;
			}
		}
	}
}
