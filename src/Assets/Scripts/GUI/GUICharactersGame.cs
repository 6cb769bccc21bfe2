/*
 * Animates the portrait slots: each visible face eases up to its rest position while its dialog is
 * shown, and sinks 1.5 units below it otherwise. The show and hide overrides call the base first,
 * then record per slot whether a face and a dialog are up, in two flags that Update reads each
 * frame. The static _this gives other code access to the scene instance.
 */
using UnityEngine;

public class GUICharactersGame : GUICharactersBase 
{

    public static GUICharactersGame _this;

    private bool[] showingDialog  = new bool[2];
    private bool[] showingFace    = new bool[2];

    private Transform[] trFace = new Transform[2];
    private Vector3[] posFace  = new Vector3[2];

    private Vector3[] downPos  =  new Vector3[2];
	
	private void OnDestroy()
	{
		_this = null;
	}
	
	protected override void Awake()
	{
		_this = this;
		// Rest and lowered positions are captured from the scene layout before base.Awake runs;
		// its HideAll reaches the overrides here and clears both flags.
		trFace[0] = face[0].transform;
		trFace[1] = face[1].transform;
		posFace[0] = trFace[0].position;
		posFace[1] = trFace[1].position;
		downPos[0] = posFace[0] - new Vector3(0f, 1.5f, 0f);
		downPos[1] = posFace[1] - new Vector3(0f, 1.5f, 0f);
		base.Awake();
	}
	
	protected override void Update()
	{
		base.Update();

        if (showingFace[0] || showingFace[1])
        {
            for (int i = 0; i < 2; i++)
            {
                if (showingFace[i])
                {
                    if (showingDialog[i])
                    {
                        // Lerp with 2 * deltaTime closes a fixed share of the remaining gap each
                        // frame, so the face slows as it nears the target.
                        trFace[i].position = Vector3.Lerp(trFace[i].position, posFace[i], 2 * Time.deltaTime);
                    }
                    else
                    {
                        trFace[i].position = Vector3.Lerp(trFace[i].position, downPos[i], 2 * Time.deltaTime);
                    }
                }
            }
        }
	}
	
	public override void ShowFace(Faces face, GUICharactersPosition pos)
	{
        base.ShowFace(face, pos);
        int i = (int)pos - 1;
        // Only a face that was hidden is snapped down first, so calling ShowFace again on a
        // visible slot swaps the mesh without restarting the slide.
        if (!showingFace[i])
        {
            trFace[i].position = downPos[i];
        }
        showingFace[i] = true;
	}	
	public override void HideFace(GUICharactersPosition pos)
	{
		base.HideFace(pos);
		showingFace[(int)pos - 1] = false;
	}
	
	public override void ShowDialog(Mesh meshText, Material mat, GUICharactersPosition pos)
	{
        base.ShowDialog(meshText, mat, pos);
        showingDialog[(int)pos - 1] = true;
	}
	public override void HideDialog(GUICharactersPosition pos)
	{
        base.HideDialog(pos);
        showingDialog[(int)pos - 1] = false;
	}
}
