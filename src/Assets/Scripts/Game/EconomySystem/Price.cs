/*
 * Holds a price as parallel arrays of goods and amounts and applies it to the Bank: a credit with
 * or without a cash sound, a debit, or an affordability check. PriceBarter adds a second pair of
 * arrays that can be credited the same way. Each goods[i] pairs with count[i], so the count array
 * must be at least as long.
 */
using UnityEngine;

public class Price : MonoBehaviour 
{
    public Goods[] payGoods;
    public int[]   payCount;

    public void PayInc()
    {
        Inc(payGoods, payCount);
    }
    public void PayIncNoFX()
    {
        IncNoFX(payGoods, payCount);
    }
    public void PayDec()
    {
       // Debits without checking balances; call IsPrice first to avoid negative stock.
       Dec(payGoods, payCount);
    }
    public bool IsPrice()
    {
        for(int i = 0; i < payGoods.Length; i++)
        {
            if (!Bank.IsGoods(payGoods[i], payCount[i])) 
            {
                return false;
            }
        }
        return true;
    }

    protected void Inc (Goods[] goods, int[] count)
    {
        for(int i = 0; i < goods.Length; i++)
        {
            Bank.IncGoods(goods[i], count[i]);
            // The cash sound plays once for each Cash entry credited.
            if (goods[i] == Goods.Cash) Sound.Play(SoundBase.Cash);
        }
    }
    protected void IncNoFX(Goods[] goods, int[] count)
    {
        for (int i = 0; i < goods.Length; i++)
        {
            Bank.IncGoods(goods[i], count[i]);
        }
    }
    protected void Dec (Goods[] goods, int[] count)
    {
        for(int i = 0; i < goods.Length; i++)
        {
            Bank.DecGoods(goods[i], count[i]);
        }
    }
}


public class PriceBarter : Price 
{
    public  Goods[] barterGoods;
    public int[] barterCount;

    public void BarterInc()
    {
        Inc(barterGoods, barterCount);
    }
}
