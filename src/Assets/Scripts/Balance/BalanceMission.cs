/*
 * Holds the array of mission blocks configured in the inspector for a mission.
 */
using UnityEngine;

public class BalanceMission : MonoBehaviour {

    public BalanceMissionBlock[] block;

}
