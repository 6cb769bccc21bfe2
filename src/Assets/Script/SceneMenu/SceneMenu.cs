/*
 * Runs the main menu: wires seven buttons by array index to play, options, profile (two entries),
 * game mode, records and exit. It also fills the welcome text from the active profile name. Play
 * opens the game-mode panel until that panel has been opened once. After that it starts the story
 * on the first play and the level select on later plays, blocking all buttons while the scene
 * fades.
 */
using UnityEngine;

public class SceneMenu : MonoBehaviour
{
	public MGUIButton[] buttons;
	public TextMesh textWelcome;

	/// <summary>
	/// Set in Awake and cleared in OnDestroy; UpdateTextWelcome uses it, so the welcome text can
	/// only be updated while the menu exists.
	/// </summary>
	public static SceneMenu _this;

	void Awake()
	{
		_this = this;
	}
	
	void OnDestroy()
	{
		_this = null;
	}

	// Use this for initialization
	void Start () 
	{
		// The buttons array needs at least seven entries in this fixed order.
		buttons[0].eventPushOnButton += new EventHandlerMGUIButton(ClickPlay);
		buttons[1].eventPushOnButton += new EventHandlerMGUIButton(ClickOptions);
		buttons[2].eventPushOnButton += new EventHandlerMGUIButton(ClickProfile);
		buttons[3].eventPushOnButton += new EventHandlerMGUIButton(ClickProfile);
		buttons[4].eventPushOnButton += new EventHandlerMGUIButton(ClickGameMode);
		buttons[5].eventPushOnButton += new EventHandlerMGUIButton(ClickRecords);
		buttons[6].eventPushOnButton += new EventHandlerMGUIButton(ClickExit);
		UpdateTextWelcome();
	}
	
	public void ClickPlay ( MGUIButton b )
	{
		// Until the game mode panel has been opened once, play shows that panel in place of
		// starting.
		if(!Profile.GetBool(Profile.Keys.GameModeFirstOpenPanel))
		{
			MGUIPanelLoader.LoadPanel( MGUIPanels.SelectGameMode );

		}
		else
		{
			if(!Profile.GetBool(Profile.Keys.FirstShowHistory))
			{
				// The flag is saved before the switch, so the story scene is entered only on the
				// first play.
				Profile.SetBool(Profile.Keys.FirstShowHistory, true);
				 ScreenFade.SwitchScene(Scenes.NameHistory);
			}
			else
			{
				 ScreenFade.SwitchScene(Scenes.NameSelectLevel);
			}
			
			BlockButtons();
		
		}
	}

	void ClickOptions ( MGUIButton b )
	{
		 MGUIPanelLoader.LoadPanel( MGUIPanels.Options );
	}
	
	void ClickProfile ( MGUIButton b )
	{
		 MGUIPanelLoader.LoadPanel( MGUIPanels.Profile );
	}
	
	void ClickGameMode ( MGUIButton b )
	{	
		// Opening the panel from here also records it, so later plays go straight on.
		Profile.SetBool(Profile.Keys.GameModeFirstOpenPanel, true);
		MGUIPanelLoader.LoadPanel( MGUIPanels.SelectGameMode );
	}
	
	void ClickRecords ( MGUIButton b )
	{
		 MGUIPanelLoader.LoadPanel( MGUIPanels.Scores );
	}
	
	void ClickExit ( MGUIButton b )
	{
		 MGUIPanelLoader.LoadPanel( MGUIPanels.QuestionExit );
	}
	
	void BlockButtons()
	{
		foreach(MGUIButton b in buttons)
			b.BlockButton = true;
	}

	public static void UpdateTextWelcome()
	{
		// The profile name sits between the localized welcome prefix and suffix.
		_this.textWelcome.text = Localization._this._welcome + Profile.GetName(Profile.ActiveProfile) + Localization._this._welcomeEnd;
	}
}
