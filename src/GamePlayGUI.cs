/*
 * Draws the in-game touch controls and the paused, failed and accomplished dialogs with Unity's
 * immediate-mode GUI, switching on one static game state. Start loads every button texture from
 * Resources and sizes the rects from the screen; Update only advances the mission-complete timers.
 * Each OnGUI pass first asks the weapon script whether all targets are gone or health has run out,
 * then draws the panel for the current state. Time.timeScale is set alongside the state: it is 0
 * when paused or failed and 1 in play or when leaving for the menu. Level progress, money and an
 * "ads" value are written to PlayerPrefs.
 */
using UnityEngine;

[System.Serializable()]
public class GamePlayGUI: MonoBehaviour {
	public Helicopter_Script HelicopterScript ;
	public Helicopter_Weapon_Script HelicopterWeaponScript ;
	[System.NonSerialized()]
	public static GameStates gameState = GameStates.PLAY ;
	/// <summary>
	/// Screen size is read once in Start, so the rects are not recomputed if the resolution changes
	/// later.
	/// </summary>
	private float w  , h ;
	private Rect MissileBtnRect ;
	private Rect DropBombBtnRect ;
	public GUIStyle ForwardBtnStyle ;
	public GUIStyle BackwardBtnStyle ;
	public GUIStyle GunBtnStyle ;
	public GUIStyle MissileBtnStyle ;	
	public GUIStyle RocketsBtnStyle ;
	public GUIStyle DropBombsBtnStyle ;
	public AudioClip TargetLockedClip ;
	public GUIStyle PauseBtnStyle ;
	private Rect DialogBoxRect ;
	private Texture2D DialogBgTex ;
	private Texture2D AccomplishedTex  , FailedTex , PausedTex ;
	public GUIStyle RestartBtnStyle , MenuBtnStyle , ResumeBtnStyle ;

	private Texture2D MissionCompleteTex , TapToFinishTex ;
	public GUIStyle TransparentStyle ;
	private bool MissionCompleted ;
	private float MissionCmpltTimer , TapTimer ;
	/// <summary>
	/// Blink cycle for the tap prompt: it shows while TapTimer is under 0.4 s, stays hidden until
	/// 0.8 s, then the timer resets.
	/// </summary>
	private float TapTimerDelay = 0.4f ;
	private int HelicopterRank;
	
	/// <summary>
	/// Makes FailedDialog write the "ads" value only on its first pass in this scene.
	/// </summary>
	private bool ShowAd ;
	public virtual void Start () {
		w = Screen.width ;
		h = Screen.height ;
		Time.timeScale = 1 ;
		gameState = GameStates.PLAY ;
		ShowAd = false ;
		
		// The rank picks the extra weapon buttons: 2 shows bombs, 3 or 4 shows bombs and missiles.
		HelicopterRank = (int) AppLevelData.HelicoptersRank[AppLevelData.PlayerHelicopter] ;
		
		// Vertical offsets use the width. On 1280x720 the missile button is at y = 720 - 320 = 400
		// and the bomb button at y = 720 - 217.6 = 502.4, both 128x72. Their spacing therefore
		// changes with aspect ratio.
		MissileBtnRect = new Rect(w*0.87f , h - w*0.25f , w*0.1f , h*0.1f ) ;
		DropBombBtnRect = new Rect(w*0.87f , h - w*0.17f , w*0.1f , h*0.1f ) ;
		
		// Each button style gets its off texture for normal and the on texture for hover and
		// pressed.
		ForwardBtnStyle.normal.background = (Resources.Load("GamePlay/Forward_Off")) as Texture2D ;
		ForwardBtnStyle.hover.background = (Resources.Load("GamePlay/Forward_On")) as Texture2D ;
		ForwardBtnStyle.active.background = (Resources.Load("GamePlay/Forward_On")) as Texture2D ;
		
		BackwardBtnStyle.normal.background = (Resources.Load("GamePlay/Backward_Off")) as Texture2D ;
		BackwardBtnStyle.hover.background = (Resources.Load("GamePlay/Backward_On")) as Texture2D ;
		BackwardBtnStyle.active.background = (Resources.Load("GamePlay/Backward_On")) as Texture2D ;
		
		GunBtnStyle.normal.background = (Resources.Load("GamePlay/MachineGun_Off")) as Texture2D ;
		GunBtnStyle.hover.background = (Resources.Load("GamePlay/MachineGun_On")) as Texture2D ;
		GunBtnStyle.active.background = (Resources.Load("GamePlay/MachineGun_On")) as Texture2D ;	
		
		RocketsBtnStyle.normal.background = (Resources.Load("GamePlay/Rockets_Off")) as Texture2D ;
		RocketsBtnStyle.hover.background = (Resources.Load("GamePlay/Rockets_On")) as Texture2D ;
		RocketsBtnStyle.active.background = (Resources.Load("GamePlay/Rockets_On")) as Texture2D ;
		
		DropBombsBtnStyle.normal.background = (Resources.Load("GamePlay/DropBombs_Off")) as Texture2D ;
		DropBombsBtnStyle.hover.background = (Resources.Load("GamePlay/DropBombs_On")) as Texture2D ;
		DropBombsBtnStyle.active.background = (Resources.Load("GamePlay/DropBombs_On")) as Texture2D ;				

		MissileBtnStyle.normal.background = (Resources.Load("GamePlay/Missiles_Off")) as Texture2D ;
		MissileBtnStyle.hover.background = (Resources.Load("GamePlay/Missiles_On")) as Texture2D ;
		MissileBtnStyle.active.background = (Resources.Load("GamePlay/Missiles_On")) as Texture2D ;								
		
		PauseBtnStyle.normal.background = (Resources.Load("GamePlay/Pause_Off")) as Texture2D ;
		PauseBtnStyle.hover.background = (Resources.Load("GamePlay/Pause_On")) as Texture2D ;
		PauseBtnStyle.active.background = (Resources.Load("GamePlay/Pause_On")) as Texture2D ;	
		
		// The dialog spans the middle 70% of the width and 60% of the height. The dialog methods
		// place their child rects relative to it, inside BeginGroup.
		DialogBoxRect = new Rect(w*0.15f , h*0.2f , w*0.7f , h*0.6f ) ;
		DialogBgTex = (Resources.Load("GamePlay/dialog_bg")) as Texture2D ;
		AccomplishedTex = (Resources.Load("GamePlay/Accomplished_title")) as Texture2D ;
		FailedTex = (Resources.Load("GamePlay/Failed_title")) as Texture2D ;
		PausedTex = (Resources.Load("GamePlay/Pause_title")) as Texture2D ;
		
		RestartBtnStyle.normal.background = (Resources.Load("GamePlay/restart_off")) as Texture2D ;
		RestartBtnStyle.hover.background = (Resources.Load("GamePlay/restart_on")) as Texture2D ;
		RestartBtnStyle.active.background = (Resources.Load("GamePlay/restart_on")) as Texture2D ;
		
		MenuBtnStyle.normal.background = (Resources.Load("GamePlay/home_off")) as Texture2D ;
		MenuBtnStyle.hover.background = (Resources.Load("GamePlay/home_on")) as Texture2D ;
		MenuBtnStyle.active.background = (Resources.Load("GamePlay/home_on")) as Texture2D ;
		
		ResumeBtnStyle.normal.background = (Resources.Load("GamePlay/resume_off")) as Texture2D ;
		ResumeBtnStyle.hover.background = (Resources.Load("GamePlay/resume_on")) as Texture2D ;
		ResumeBtnStyle.active.background = (Resources.Load("GamePlay/resume_on")) as Texture2D ;
		
		MissionCompleteTex = (Resources.Load("GamePlay/MissionComplete")) as Texture2D ;
		TapToFinishTex = (Resources.Load("GamePlay/TapToFinish")) as Texture2D ;
		
		TransparentStyle.normal.background = (Resources.Load("GamePlay/Transparent")) as Texture2D ;
		TransparentStyle.active.background = (Resources.Load("GamePlay/Transparent")) as Texture2D ;
	}
	
	/// <summary>
	/// The timers use scaled deltaTime, so they stop whenever Time.timeScale is 0.
	/// </summary>
	public virtual void Update () {
		if (MissionCompleted)
		{
			MissionCmpltTimer += Time.deltaTime; 
			TapTimer += Time.deltaTime  ;
		}
	}
	
	public virtual void OnGUI () {
		
		// The test holds only when TargetObjects.length is 0. OnGUI can run several times per
		// frame, but the comparison below keeps the save to one write.
		if(HelicopterWeaponScript.No_of_Targets == ( HelicopterWeaponScript.No_of_Targets - HelicopterWeaponScript.TargetObjects.length  ) )
		{
			// Saves the next level only if it is higher than the stored one. For example,
			// finishing scene 2 with 2 stored saves 3, and replaying it later writes nothing.
			// Finishing scene 3 also sets the MI24 lock key to 0.
			if(PlayerPrefs.GetInt("Level" , 1 ) < Application.loadedLevel + 1 )
			{
				PlayerPrefs.SetInt("Level" , Application.loadedLevel + 1 ) ;
				if(Application.loadedLevel == 3 )
					PlayerPrefs.SetInt(AppLevelData.MI24_LOCKED_KEY , 0 ) ;
				
				PlayerPrefs.Save() ;
			}
			// Completion does not change gameState; play continues until the player taps the
			// banner.
			MissionCompleted = true ;
		}
		else if( HelicopterWeaponScript.HealthValue <= 0)
		{
			Time.timeScale = 0 ;
			gameState = GameStates.FAILED ;
		}
		// Each PLAY pass forces timeScale to 1 and unmutes audio. This is how Resume in the paused
		// dialog restores time.
		switch( gameState )
		{
		case GameStates.PLAY : 	
			this.audio.mute = false ;
			Time.timeScale = 1 ;
			GamePlayButtons() ;
			break ;
		case GameStates.PAUSED :
			this.audio.mute = true ;
			PausedDialog() ;
			break ;
		case GameStates.FAILED :
			this.audio.mute = true ;
			FailedDialog() ;
			break ;
		case GameStates.COMPLETED :
			this.audio.mute = true ;
			AccomplishedDialog() ;
			break ;
			default: break ;
		}
	}
	public virtual void GamePlayButtons () {
		// Pausing stores ads = 1 and freezes time in the same click.
		if(GUI.Button(new Rect(w*0.94f , h*0.01f  , w*0.05f , w*0.039f ) , "" , PauseBtnStyle ))
		{
			print("pause ads") ;
			PlayerPrefs.SetInt("ads" , 1 ) ;
			gameState = GameStates.PAUSED ;
			Time.timeScale = 0 ;
		}
		
		if(GUI.RepeatButton(new Rect(w*0.04f , h*0.62f , w*0.14f  , h*0.14f ) ,"" ,ForwardBtnStyle  ))
		{
		}
		if(GUI.RepeatButton(new Rect(w*0.053f , h*0.81f , w*0.12f  , h*0.1f ) ,"" ,BackwardBtnStyle  ))
		{
		}
		if(GUI.RepeatButton(new Rect(w*0.85f , h*0.86f  , w*0.12f , h*0.12f ) , "" ,   GunBtnStyle  ))
		{
		}
		// RepeatButton returns true on every GUI pass while held, so FireRockets is called
		// repeatedly; any firing rate is left to the weapon script.
		if(GUI.RepeatButton(new Rect(w*0.72f , h*0.72f  , w*0.12f, h*0.12f ) , "" ,      RocketsBtnStyle ))
		{
			HelicopterWeaponScript.FireRockets() ;
		}
		
		// Ranks other than 2, 3 or 4 show neither the bomb nor the missile button.
		switch(HelicopterRank )
		{
			case 2:	
			GUI.BeginGroup(DropBombBtnRect) ;
			if(GUI.Button(new Rect(0, 0 , DropBombBtnRect.width , DropBombBtnRect.height ) ,"" , DropBombsBtnStyle))
			{
				audio.PlayOneShot(TargetLockedClip , 0.7f ) ;
				HelicopterWeaponScript.AlliedAttack() ;
			}	
			
			// The count label sits in the right fifth of the button, in group coordinates.
			GUI.Label(new Rect(DropBombBtnRect.width*0.8f , DropBombBtnRect.height*0.35f  , DropBombBtnRect.width*0.2f , DropBombBtnRect.height*0.3f  ) , "" + HelicopterWeaponScript.DropBombsCount ) ;
			GUI.EndGroup() ;
			break ;
			case 3 :
			case 4 :
			GUI.BeginGroup(DropBombBtnRect) ;
			if(GUI.Button(new Rect(0, 0 , DropBombBtnRect.width , DropBombBtnRect.height ) ,"" , DropBombsBtnStyle))
			{
				audio.PlayOneShot(TargetLockedClip , 0.7f ) ;
				HelicopterWeaponScript.AlliedAttack() ;
			}	
			
			GUI.Label(new Rect(DropBombBtnRect.width*0.8f , DropBombBtnRect.height*0.35f  , DropBombBtnRect.width*0.2f , DropBombBtnRect.height*0.3f  ) , "" + HelicopterWeaponScript.DropBombsCount ) ;
			GUI.EndGroup() ;

			GUI.BeginGroup(MissileBtnRect) ;
			if(GUI.Button(new Rect(0, 0 , MissileBtnRect.width , MissileBtnRect.height ) ,"" , MissileBtnStyle))
			{
				HelicopterWeaponScript.FireMissile() ;
			}
			
			GUI.Label(new Rect(MissileBtnRect.width*0.8f , MissileBtnRect.height*0.35f  , MissileBtnRect.width*0.2f , MissileBtnRect.height*0.3f  ) , "" + HelicopterWeaponScript.GuidedMissileCount ) ;
			GUI.EndGroup() ;
			break ;
			default : break;
		}
		if(MissionCompleted)
		{
			// The "mission complete" banner is shown only for the first 2 seconds after
			// completion.
			if(!(MissionCmpltTimer >= 2))
				GUI.DrawTexture(new Rect(w*0.5f -w*0.2f , h*0.01f    , w*0.4f , w*0.03f ) , MissionCompleteTex ) ;
			if(!(TapTimer >= TapTimerDelay))
				GUI.DrawTexture(new Rect(w*0.5f - w*0.1f , h*0.06f   , w*0.2f , w*0.02f ) , TapToFinishTex ) ;
			else
				if (TapTimer >= 0.8f)
					TapTimer = 0 ;
			// An invisible button over the banner area. Tapping it adds AppLevelData.doller to
			// TotalDoller (0 if unset), stores ads = 2 and switches to COMPLETED. After that
			// GamePlayButtons is no longer drawn, so the payout happens once.
			if(GUI.Button(new Rect(w*0.5f -w*0.15f , h*0.04f , w*0.3f , w*0.06f ) , "" , TransparentStyle) )
			{
				PlayerPrefs.SetInt("TotalDoller" , PlayerPrefs.GetInt("TotalDoller") + AppLevelData.doller ) ;
				PlayerPrefs.SetInt("ads" , 2 );
				gameState = GameStates.COMPLETED ;
			}
		}
	}
	/// <summary>
	/// Time is still running here, because the last PLAY pass set timeScale to 1.
	/// </summary>
	public virtual void AccomplishedDialog()  {
		GUI.DrawTexture(new Rect(0 , 0 , w , h) , DialogBgTex) ;
		GUI.BeginGroup(DialogBoxRect ) ;
		GUI.DrawTexture(new Rect(0 , DialogBoxRect.height*0.15f , DialogBoxRect.width , DialogBoxRect.height*0.7f  ) , AccomplishedTex ) ;
		// Restart reloads the current scene without touching timeScale; the new scene's Start sets
		// it to 1 and resets gameState.
		if(GUI.Button(new Rect(DialogBoxRect.width*0.25f , DialogBoxRect.height*0.5f  , DialogBoxRect.width*0.2f , DialogBoxRect.width*0.1f ) , "" ,  RestartBtnStyle) )
			Application.LoadLevel(Application.loadedLevel) ;
		if(GUI.Button(new Rect(DialogBoxRect.width*0.53f , DialogBoxRect.height*0.5f  , DialogBoxRect.width*0.2f , DialogBoxRect.width*0.1f ) , "" , MenuBtnStyle ))
		{
			// Time is set back to 1 before loading the menu, since the menu scene would otherwise
			// inherit a frozen timeScale.
			Time.timeScale = 1 ;
			Application.LoadLevel("MainMenu") ; 
		}
		GUI.EndGroup() ;
	}
	public virtual void FailedDialog()  {
		// Stores ads = 3 once, not on every GUI pass while the dialog is up.
		if(!ShowAd)
		{
			PlayerPrefs.SetInt("ads" , 3 );
			ShowAd = true ;
		}
		GUI.DrawTexture(new Rect(0 , 0 , w , h) , DialogBgTex) ;
		GUI.BeginGroup(DialogBoxRect ) ;
		GUI.DrawTexture(new Rect(0 , DialogBoxRect.height*0.15f , DialogBoxRect.width , DialogBoxRect.height*0.7f  ) , FailedTex ) ;
		// Restarting from the failed dialog leaves timeScale at 0 until the reloaded scene's Start
		// sets it to 1.
		if(GUI.Button(new Rect(DialogBoxRect.width*0.25f , DialogBoxRect.height*0.5f  , DialogBoxRect.width*0.2f , DialogBoxRect.width*0.1f ) , "" ,  RestartBtnStyle) )
			Application.LoadLevel(Application.loadedLevel) ;
		if(GUI.Button(new Rect(DialogBoxRect.width*0.53f , DialogBoxRect.height*0.5f  , DialogBoxRect.width*0.2f , DialogBoxRect.width*0.1f ) , "" , MenuBtnStyle ) )
		{
			Time.timeScale = 1 ;

			Application.LoadLevel("MainMenu") ; 
		}
		GUI.EndGroup() ;
	}
	public virtual void PausedDialog()  {
		GUI.DrawTexture(new Rect(0 , 0 , w , h) , DialogBgTex) ;
		GUI.BeginGroup(DialogBoxRect ) ;
		GUI.DrawTexture(new Rect(0 , DialogBoxRect.height*0.15f , DialogBoxRect.width , DialogBoxRect.height*0.7f  ) , PausedTex ) ;
		// Resume only changes the state; the next OnGUI pass in PLAY sets timeScale back to 1 and
		// unmutes audio.
		if(GUI.Button(new Rect(DialogBoxRect.width*0.13f  , DialogBoxRect.height*0.5f  , DialogBoxRect.width*0.2f , DialogBoxRect.width*0.1f ) , "" , ResumeBtnStyle ) )
			gameState = GameStates.PLAY ;
		if(GUI.Button(new Rect(DialogBoxRect.width*0.41f , DialogBoxRect.height*0.5f  , DialogBoxRect.width*0.2f , DialogBoxRect.width*0.1f ) , "" ,  RestartBtnStyle) )
			Application.LoadLevel(Application.loadedLevel) ;
		if(GUI.Button(new Rect(DialogBoxRect.width*0.68f , DialogBoxRect.height*0.5f  , DialogBoxRect.width*0.2f , DialogBoxRect.width*0.1f ) , "" , MenuBtnStyle ) )
		{
			// timeScale is 0 while paused, so it is reset here before the menu scene loads.
			Time.timeScale = 1 ;
			Application.LoadLevel("MainMenu") ; 
		}
		GUI.EndGroup() ;
	}
	public virtual void Main () {
	}
}
