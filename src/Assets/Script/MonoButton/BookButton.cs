/*
 * Runs a level-select book button that colours its book by the level's saved progress and slides
 * it out when hovered or selected. Start reads the profile flags indexed by ButtonID. Update eases
 * the book between its start position and an offset set by moveStep. Hover flags come from the
 * cursor callbacks, and the selected book number comes from the select-level scene.
 */
using UnityEngine;

public class BookButton : MGUIButton 
{
	public Transform bookTransform;
	public Material matEndLevel;
	public Material matMaxEndLevel;
	public Material matCloseLevel;
	public Material matNotEndLevel;
	public Renderer metka;

	private Vector3 startPosition;
	/// <summary>
	/// Offset the book slides to when hovered or selected.
	/// </summary>
	private Vector3 moveStep = new Vector3(0.02f,0,0.01f);
	private bool back = false;
	
	protected override void Start ()
	{
		base.Start ();
		startPosition = bookTransform.localPosition;
		// Profile flag arrays are indexed by ButtonID, so each array needs an entry for every
		// button.
		if(Profile.GetLineBool(Profile.Keys.LevelOpen)[ButtonID])
		{
			if(Profile.GetLineBool(Profile.Keys.LevelFastEnd)[ButtonID])
				bookTransform.renderer.material = matMaxEndLevel;
			else
				bookTransform.renderer.material = matEndLevel;
			
			// An open but unfinished level always gets the not-ended material, whatever the
			// fast-end flag chose above.
			if(!Profile.GetLineBool(Profile.Keys.LevelEnd)[ButtonID])
				bookTransform.renderer.material = matNotEndLevel;
		}
		else
			bookTransform.renderer.material = matCloseLevel;
	}
	
	protected override void Update ()
	{
		base.Update ();
		if(back)
		{
			// Lerp by 3*deltaTime moves about 5% of the remaining distance per frame at 60 fps, so
			// the book eases out rather than snapping.
			bookTransform.localPosition = Vector3.Lerp(bookTransform.localPosition, startPosition + moveStep, 3f*Time.deltaTime);
		}
		else
		{
			// GetSelectBook is one-based against the zero-based ButtonID, so book 1 matches button
			// 0.
			if(SceneSelectLevel._this.GetSelectBook - 1 != ButtonID)
				bookTransform.localPosition = Vector3.Lerp(bookTransform.localPosition, startPosition, 4f*Time.deltaTime);
		}
		
		// The selected book is always pulled out, even when it isn't hovered.
		if(SceneSelectLevel._this.GetSelectBook - 1 == ButtonID)
			bookTransform.localPosition = Vector3.Lerp(bookTransform.localPosition, startPosition + moveStep, 3f*Time.deltaTime);
	}
	
	public override void CursorOnButton ()
	{
		base.CursorOnButton ();
		back = true;
	}
	
	public override void CursorOutButton ()
	{
		base.CursorOutButton ();
		back = false;
	}

	public bool ShowMetka {
		set {
			metka.enabled = value;
		}
	}
}
