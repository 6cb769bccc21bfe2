/*
 * Lazily created shared component holding the number of open missions, which mission blocks add to
 * and subtract from.
 */
using UnityEngine;

public class Statistic : MonoBehaviour {	
	
    private static Statistic _instance;
    public static Statistic Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new GameObject("Statistic").AddComponent<Statistic>();
            }
            return _instance;
        }
    }

    public int countMission;
}
