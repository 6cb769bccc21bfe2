/*
 * Drives the two-sided story dialog screen: the portraits, speech meshes, backgrounds, the
 * next-step marker and the skip and menu buttons. Frames call ShowFace, ShowDialog and the hide
 * methods, indexing left and right slots 0 and 1. Those calls arm a slide-in and fade-in that
 * Update eases each frame. End stops playback, hides everything and disables both buttons. The
 * live instance is in a static field that frames use directly.
 */
using UnityEngine;

public class HistoryDialogController : MonoBehaviour
{
	public Renderer[] face;
	public Transform[] faceTr;
	public Renderer[] dialogText;
	public MeshFilter[] faceMeshFilter;
	public MeshFilter[] dialogTextMeshFilter;
	public Material[] matFons1;
	public Material[] matFons2;
	public Renderer fon1;
	public Renderer fon2;
	public Renderer button;
	public Renderer textFon;
	public MGUIButton buttonSkip;
	public MGUIButton buttonExitToMenu;
	public Mesh[] meshesFaces;
	public string loadScaneOnSkip;

	/// <summary>
	/// Per-side tint alpha; Update raises values below 0.5 back toward 0.5, so setting 0 starts a
	/// fade-in.
	/// </summary>
	float[] alpha = new float[2];
	/// <summary>
	/// Per-side horizontal offset of the portrait, eased back to 0 for a slide-in.
	/// </summary>
	float[] move = new float[2];
	
	public 	static HistoryDialogController _this;
	/// <summary>
	/// Frames stop advancing once this is false, so End freezes the sequence.
	/// </summary>
	public bool isPlaying = true;
	
	void OnDestroy()
	{
		_this = null;
	}
	
	protected virtual void Awake()
	{
		// Hiding in Awake means nothing shows before the first frame activates.
		HideAll();
		_this = this;
	}
	
	protected virtual void Start ()
	{	
		collider.enabled = true;
		TextFonHide();
		// Starting at 0.5 keeps Update from fading anything until a show call lowers an alpha.
		alpha[0] = alpha[1] = 0.5f;
		buttonSkip.eventPushOnButton += new EventHandlerMGUIButton(Skip);
		buttonExitToMenu.eventPushOnButton += new EventHandlerMGUIButton(ExitToMenu);
	}

	private void ExitToMenu (MGUIButton b)
	{
		ScreenFade.SwitchScene(Scenes.NameMenu);
	}
	
	void Skip ( MGUIButton b )
	{
		// A non-empty scene name jumps to that scene; otherwise the dialog ends in place.
		if(loadScaneOnSkip != string.Empty)
		{
			ScreenFade.SwitchScene(loadScaneOnSkip);
		}
		else
		{
			End();
		}
		// Blocking the button stops repeated skips during the scene switch.
		buttonSkip.BlockButton = true;
	}
	
	public void End()
	{
		isPlaying = false;
		HideAll();
		TextFonHide();
		buttonSkip.collider.enabled = false;
		buttonExitToMenu.collider.enabled = false;
	}
	
	void Update ()
	{
		for(int i=0; i<2;i++)
		{
			if(move[i] != 0)
			{
				// Exponential ease: with deltaTime 0.02 the factor is 0.1, so a 0.1 offset becomes
				// 0.09 on the next frame.
				move[i] = Mathf.Lerp(move[i], 0, Time.deltaTime*5);
				faceTr[i].localPosition = new Vector3(move[i],faceTr[i].localPosition.y,faceTr[i].localPosition.z);
			}
			if(alpha[i] < 0.5f)
			{
				alpha[i] = Mathf.Lerp(alpha[i], 0.5f, Time.deltaTime*5);
				face[i].material.SetColor("_TintColor",new Color(0.5f,0.5f,0.5f,alpha[i]));
				dialogText[i].material.SetColor("_TintColor",new Color(0.5f,0.5f,0.5f,alpha[i]));
			}
		}
	}
	
	public virtual void ShowFace(Faces f,GUICharactersPosition pos,bool showingFx)
	{
		// The slot is the position enum value minus one, so the left and right values must map to
		// 0 and 1.
		int i = (int)pos - 1;
	   	face[i].enabled = true;
		// Faces values are likewise one-based into meshesFaces.
		faceMeshFilter[i].mesh = meshesFaces[(int)f-1];
		if(showingFx)
		{
			alpha[i] = 0;
			// Left portraits slide in from -0.1 and the rest from +0.1.
			move[i] = pos == GUICharactersPosition.Left?-0.1f:0.1f;
			faceTr[i].localPosition = new Vector3(move[i],faceTr[i].localPosition.y,faceTr[i].localPosition.z);
			face[i].material.SetColor("_TintColor",new Color(0.5f,0.5f,0.5f,alpha[i]));
		}
	}
	
	public virtual void ShowDialog(Mesh meshText, Material mat, GUICharactersPosition pos,bool showingFx)
	{
		int i = (int)pos - 1;
		dialogText[i].enabled = true;
		dialogTextMeshFilter[i].mesh = meshText;
		dialogTextMeshFilter[i].renderer.material = mat;
		if(showingFx)
		{
			alpha[i] = 0;
			dialogText[i].material.SetColor("_TintColor",new Color(0.5f,0.5f,0.5f,alpha[i]));
		}
		
	}
	
	public virtual void HideFace(GUICharactersPosition pos)
	{
		int i = (int)pos - 1;
	   	face[i].enabled = false;
	}
	
	public virtual void HideDialog(GUICharactersPosition pos)
	{
		int i = (int)pos - 1;
		dialogText[i].enabled = false;
		// Hiding a dialog also hides the next marker, so it can't stay on screen without text.
		button.enabled = false;
	}
	
	public virtual void ShowButtonNext()
	{
		button.enabled = true;
	}
	
	public virtual void HideButtonNext()
	{
		button.enabled = false;
	}
	
	public virtual void HideAll()
	{
		HideFace(GUICharactersPosition.Left);
	   	HideFace(GUICharactersPosition.Right);
	   	HideDialog(GUICharactersPosition.Left);
	   	HideDialog(GUICharactersPosition.Right);
		// Also turns off this object's collider, which Start had enabled.
		collider.enabled = false;
	}
	
	public void SetMatFon(int id)
	{
		fon1.material = matFons1[id];
		fon2.material = matFons2[id];
	}
	
	public void TextFonHide()
	{
		textFon.enabled = false;
		buttonSkip.BlockButton = true;
	}
	
	public void TextFonShow()
	{
		textFon.enabled = true;
		buttonSkip.BlockButton = false;
	}
}
