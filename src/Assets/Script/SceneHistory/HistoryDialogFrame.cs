/*
 * Represents one step of the story dialog; steps chain through nextFrame, starting from the frame
 * flagged firstFrame. Activate applies this step's flags to the dialog controller: faces, text,
 * backgrounds, the text panel, scene switches and buttons. Update then waits either for
 * timerToNext to run out or, when it is 0, for any key after a 1 s lockout. Deactivate hides what
 * the frame asks for and activates the next frame, or ends the dialog at the last one.
 */
using UnityEngine;

public class HistoryDialogFrame : MonoBehaviour
{
	/// <summary>
	/// -1 leaves the background unchanged; any other value indexes the controller's background
	/// materials.
	/// </summary>
	public int fonId = -1;
	public HistoryDialogFrame nextFrame;
	public bool firstFrame;
	public Mesh textGUI;
	public Material textMat;
	

	public bool showingFx;
	public Faces face;
	public GUICharactersPosition facePos;
	public bool hideDialogOnEnd;
	public bool hideFaceOnEnd;
	public bool hideDialog;
	public bool hideFace;
	public bool hideTextFon;
	public bool showTextFon;
	public bool allHideFace;
	/// <summary>
	/// Zero means wait for a key press; a positive value advances on its own after that many
	/// seconds.
	/// </summary>
	public float timerToNext;
	public bool fastEnd;
	public bool endScene;
	public bool endFirstFinal;
	public bool showButExitToMenu;
	public bool blockButSkip;

	private bool activate;
	/// <summary>
	/// Lockout before a key can advance, so a held key from the last step doesn't skip this one.
	/// </summary>
	private float pauseToSkip = 1f;
	
	
	void Start ()
	{
		if(firstFrame)
			Activate();
	}
	
	void Update ()
	{
		if(activate && HistoryDialogController._this.isPlaying)
		{
			if(timerToNext == 0f)
			{
				if(pauseToSkip > 0f)
					pauseToSkip -= Time.deltaTime;
				
				// The next marker appears only once the lockout ends.
				if(pauseToSkip <= 0f)
					HistoryDialogController._this.button.enabled = true;
				else
					HistoryDialogController._this.button.enabled = false;
				
				if (pauseToSkip <= 0f && Input.anyKey)
				{
					Deactivate();
				}
			}
			if(timerToNext > 0f)
			{
				if((timerToNext -= Time.deltaTime)<= 0)
					Deactivate();
			}
		}
	}
	
	public void Deactivate()
	{
		activate = false;
		// Clearing input keeps the key press that ended this frame from reaching the next one.
		ControllerInput.Clear();
		if(hideDialogOnEnd)
			HistoryDialogController._this.HideDialog(facePos);
		if(hideFaceOnEnd)
			HistoryDialogController._this.HideFace(facePos);
		if(nextFrame != null)
			nextFrame.Activate();
		else
		{
			HistoryDialogController._this.End();
			if(showButExitToMenu)
				HistoryDialogController._this.buttonExitToMenu.collider.enabled = true;
		}
	}
	
	public void Activate()
	{
		activate = true;
		if(face != Faces.None)
			HistoryDialogController._this.ShowFace(face, facePos, showingFx);
		if(textGUI != null)
			HistoryDialogController._this.ShowDialog(textGUI, textMat, facePos, showingFx);
		if(hideDialog)
			HistoryDialogController._this.HideDialog(facePos);
		if(hideFace)
			HistoryDialogController._this.HideFace(facePos);
		if(hideTextFon)
			HistoryDialogController._this.TextFonHide();
		if(showTextFon)
			HistoryDialogController._this.TextFonShow();
		if(allHideFace)
			HistoryDialogController._this.HideAll();
		// fastEnd passes control on at once, but the background, scene and button steps below
		// still run for this frame afterwards.
		if(fastEnd)
			Deactivate();
		if(fonId != -1)
			HistoryDialogController._this.SetMatFon(fonId);
		if(endScene)
			ScreenFade.SwitchScene(Scenes.NameSelectLevel);
		
		if(endFirstFinal)
		{
			bool end = false;
			// The fast-finish final scene is shown only when every level was fast-ended; the
			// profile flag records that it was shown.
			if(Scenes.IsFastEndAllLevel())
			{
				Profile.SetBool(Profile.Keys.FirstShowOverFastHistory, true);
				end = true;
			}
			if(end)
				ScreenFade.SwitchScene(Scenes.NameFinalMaxEnd);
			else
				ScreenFade.SwitchScene(Scenes.NameSelectLevel);
		}
		
		if(blockButSkip)
			HistoryDialogController._this.buttonSkip.BlockButton = true;
		if(showButExitToMenu)
			HistoryDialogController._this.buttonExitToMenu.BlockButton = false;
	}
}
