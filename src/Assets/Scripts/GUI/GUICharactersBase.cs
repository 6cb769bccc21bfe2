/*
 * Shows and hides character portraits, dialog text with its background, and a "next" button for
 * two screen slots. Every method turns the GUICharactersPosition into an array index with (int)pos
 * - 1, so the Renderer and MeshFilter arrays must follow that numbering. Awake hides everything,
 * and because HideAll calls the virtual hide methods, subclass overrides run as well.
 */
using UnityEngine;

public class GUICharactersBase : MonoBehaviour 
{
	public Renderer[] face;
	public Renderer[] dialogText;
	public Renderer[] dialogFon;

	public MeshFilter[] faceMeshFilter;
	public MeshFilter[] dialogTextMeshFilter;

	public Renderer[] buttons;

	public Mesh[] meshesFaces;
	
	protected virtual void Awake()
	{
		HideAll();
	}
	protected virtual void Start()
	{
	}
	protected virtual void Update()
	{
	}
	
	public virtual void ShowFace(Faces f, GUICharactersPosition pos)
	{
		int i = (int)pos - 1;
		face[i].enabled = true;
		// Face meshes are picked by (int)f - 1, so meshesFaces must follow the Faces numbering,
		// starting at 1.
		faceMeshFilter[i].mesh = meshesFaces[(int)f - 1];
	}
	public virtual void ShowDialog(Mesh meshText, Material mat, GUICharactersPosition pos)
	{
		int f = (int)pos - 1;
		
		dialogText[f].enabled = true;
		dialogFon[f].enabled  = true;
		
		dialogTextMeshFilter[f].mesh = meshText;
		dialogTextMeshFilter[f].renderer.material = mat;
	}
	public virtual void HideFace(GUICharactersPosition pos)
	{
		int f = (int)pos - 1;
		face[f].enabled = false;
	}
	public virtual void HideDialog(GUICharactersPosition pos)
	{
		int f = (int)pos - 1;
		dialogText[f].enabled = false;
		dialogFon[f].enabled  = false;
		
		// Hiding a dialog also hides the button and disables its collider, so it can no longer be
		// clicked.
		buttons[f].enabled = false;
		buttons[f].gameObject.collider.enabled = false;
	}
	public virtual void ShowButtonNext(GUICharactersPosition pos)
	{
		int i = (int)pos - 1;
		buttons[i].enabled = true;
		buttons[i].gameObject.collider.enabled = true;
	}
	public virtual void HideButtonNext(GUICharactersPosition pos)
	{
		int i = (int)pos - 1;
		buttons[i].enabled = false;
		buttons[i].gameObject.collider.enabled = false;
	}
	public virtual void HideAll()
	{
		HideFace(GUICharactersPosition.Left);
		HideFace(GUICharactersPosition.Right);
		HideDialog(GUICharactersPosition.Left);
		HideDialog(GUICharactersPosition.Right);
	}
}
