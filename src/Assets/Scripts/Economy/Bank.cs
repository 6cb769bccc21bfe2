/*
 * Keeps an integer balance for each goods in a lazily created singleton component and pushes every
 * change to the on-screen bank display. The static methods reach the dictionary through Instance,
 * which creates a "Bank" GameObject on first use. OnDestroy clears that reference, so the next
 * access after teardown starts from an empty ledger. Lookups and checks insert a zero entry for
 * goods not yet seen, so reads also grow the dictionary. Increments and decrements call
 * GUIBank.UpdateValue and GUIInfo.UpdateEvent, so a GUIBank must have run Awake before any balance
 * changes.
 */
using UnityEngine;
using System.Collections.Generic;

public class Bank : MonoBehaviour 
{
	private static Bank _instance;
	
	private Dictionary<Goods, int> listGoods = new Dictionary<Goods, int>();
	
	private static Bank Instance {
		get {
			if (_instance == null) {
				_instance = new GameObject ("Bank").AddComponent<Bank>();
			}
			
			return _instance;
		}
		
	}
    private void OnDestroy()
    {
        _instance = null;
    }

	public static void IncGoods(Goods g, int c)
	{
        if (Instance.listGoods.ContainsKey(g))
        {
            Instance.listGoods[g] += c;
        }
        else
        {
            Instance.listGoods.Add(g, c);
        }
        GUIBank.UpdateValue(g, Instance.listGoods[g]);
        GUIInfo.UpdateEvent();
	}
	/// <summary>
	/// No lower bound is applied: an unknown goods starts at -c, and any balance can drop below
	/// zero, so callers check IsGoods first when that matters.
	/// </summary>
	public static void DecGoods (Goods g, int c)
	{
        if (Instance.listGoods.ContainsKey(g))
        {
            Instance.listGoods[g] -= c;
        }
        else
        {
            Instance.listGoods.Add(g, -c);
        }
		GUIBank.UpdateValue (g, Instance.listGoods[g]);
        GUIInfo.UpdateEvent();
	}
	public static int GetValue (Goods g) 
	{
        if (!Instance.listGoods.ContainsKey(g))
        {
            Instance.listGoods.Add(g, 0);
        }
        return Instance.listGoods[g];
	}
	public static bool IsGoods (Goods g, int c) 
	{
        if (!Instance.listGoods.ContainsKey(g))
        {
            Instance.listGoods.Add(g, 0);
        }
		return Instance.listGoods[g] >= c ? true : false;
	}
	/// <summary>
	/// Checks the parallel arrays pair by pair and returns false at the first shortfall; c must be
	/// at least as long as g.
	/// </summary>
	public static bool IsGoods(Goods[] g, int[] c)
	{
		for (int i = 0; i < g.Length; i++)
		{
			if (!Instance.listGoods.ContainsKey(g[i]))
			{
				Instance.listGoods.Add(g[i], 0);
			}
			if (Instance.listGoods[g[i]] < c[i])
			{
				return false;
			}
		}
		return true;
	}
	/// <summary>
	/// Works in two passes. The first counts goods whose balance is below the need, so the output
	/// arrays can be sized exactly, and the second fills them with the missing amounts; for
	/// example, needing 10 Cash while holding 4 yields one entry of 6.
	/// </summary>
	public static void GetNoGoodsList(Goods[] nedGoods, int[] nedCount, out Goods[] g, out int[] c)
	{
		int n = 0;
		for (int i = 0; i < nedGoods.Length; i++)
		{
			if (!Instance.listGoods.ContainsKey(nedGoods[i]))
			{
				Instance.listGoods.Add(nedGoods[i], 0);
			}
			if (Instance.listGoods.ContainsKey(nedGoods[i]) && Instance.listGoods[nedGoods[i]] < nedCount[i])
			{
				n++;
			}
		}
		g = new Goods[n];
		c = new int[n];
		int j = 0;
		for (int i = 0; i < nedGoods.Length; i++)
		{
			if (Instance.listGoods.ContainsKey(nedGoods[i]) && Instance.listGoods[nedGoods[i]] < nedCount[i])
			{
				g[j] = nedGoods[i];
				c[j++] = nedCount[i] - Instance.listGoods[nedGoods[i]];
			}
		}
	}

    /// <summary>
    /// Returns the dictionary field itself, so callers see live balances, and any changes they make
    /// skip the GUI updates.
    /// </summary>
    public static Dictionary<Goods, int> GetList {
        get {
            return Instance.listGoods;
        }

    }
}

public struct Cargo
{
    public void AddToWarehouse()
    {
        
    }
}
