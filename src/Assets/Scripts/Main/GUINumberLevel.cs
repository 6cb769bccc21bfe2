using UnityEngine;

public class GUINumberLevel : MonoBehaviour
{
	// объект жоговой панели отоброжения номера уровня
	public MGUINumberCollectionLine num;
	
	/// <summary>
	/// Set once in Start. Later level changes are not reflected.
	/// </summary>
	void Start()
	{
		// установка номера в соотсветствии со словарём
		num.SetNumber(Scenes.GetNomberLevel());
	}
}
