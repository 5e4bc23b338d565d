/*
 * Draws the race interface with Unity's immediate-mode GUI and applies the boost and speed cap
 * each frame. Start caches the screen size, loads textures from Resources into the button styles,
 * and builds the LTRect panels that LeanTween animates. Update turns touches into
 * GameControl.isBoosted, clamps the car's speed, and starts CarCrashed once the shared GameControl
 * instance reports a crash, which moves GameState to OVER. OnGUI draws one screen per frame based
 * on GameState; the pause and game-over dialogs start their tweens once per StartAnimation flag,
 * and OnAnimEnd either applies the tween's state or freezes time when the tween ends.
 */
using UnityEngine;
using System.Collections;

public class GameGUI : MonoBehaviour
{
	public GUIStyle MainGUI;
	
	private int w;
	private int h;
	
	private GameStates GameState = GameStates.RUNNING;
	
	private GameObject target;
	private string PlayerName = "Player 1";
	private bool ShowDialog;
	private bool MainDialog;
	private bool PauseDialog;
	private bool isLoading;
	private bool isScorePosted;
	
	private string lblString = "Enter Name";
	private int currentSpeed;

	private Texture2D LoadingTex;
	private Texture2D DialogBgTex;
	private Texture2D PauseDlgTex;
	private Texture2D PauseBgTex;
	
	private Texture2D BigFrameTex;
	private Texture2D SmallFrameTex;
	private Texture2D GameOverBgTex;
	private Texture2D CoinsCollectedTex;
	private Texture2D OverallTopScoreTex;
	private Texture2D LeaderBoardsTex;
	private Texture2D PlayerTopScoreTex;
	private Texture2D PlayerScoreTex;
	private Texture2D NameDlgTex;
	
	public GUIStyle ResumeBtnStyle;
	public GUIStyle MenuBtnStyle;
	public GUIStyle RestartBtnStyle;
	public GUIStyle GOMenuBtnStyle;
	public GUIStyle GORestartBtnStyle;
	public GUIStyle SubmitBtnStyle;
	public GUIStyle NameTfStyle;
	public GUIStyle LeaderBoardsStyle;
	public GUIStyle PauseBtnStyle;
	public GUIStyle CameraBtnStyle;
	
	public Texture2D BoostBtnTex;
	Texture2D SpeedMeterNeedle;
	Texture2D SpeedOMeter;
	Texture2D HudBg1;
	Texture2D HudBg2;
	
	public Rect BoostBtnRect;
	public Rect BarFrameRect;
	public Rect BarInnerRect;
	
	public Texture2D BoostBtnSelectedTex;
	public Texture2D BoostBarFrameTex;
	public Texture2D BoostBarRedTex;
	public Texture2D BoostBarBrownTex;
	public Texture2D BoostBarGreenTex;
	
	//Other Objects
	public GameObject mainCamera;
	public CameraSmoothFollow cameraScript;
	
	private float StartTime;
	private bool CrashTimeNoted;


	private LTRect DialogsBgRect;
	private LTRect PauseDlgRect;
	private LTRect GOBigFrameRect;
	private LTRect GOSmallFrameRect;

	bool StartAnimation = true;
	bool EndAnimation;
	bool ShowAds=false;
	bool AddBool;

	public int BoostBarCount;
	public float t;
	public float ww;

	public void Start()
	{
		// Reset to 0 for the new round; ShowGameOverDialog sets it to 1 on every frame it draws.
		PlayerPrefs.SetInt("gameover_ads", 0);
		// The pause and game-over tweens end by setting timeScale to 0, so a fresh scene restores
		// normal time here.
		Time.timeScale= 1;
		
		// Screen size is read once, so every rect built from w and h keeps the resolution that was
		// current at Start.
		w=Screen.width;
		h=Screen.height;
		// Update reads this object's Rigidbody every frame, so the car named by
		// GameControl.PlayerCar must exist when Start runs.
		target=GameObject.Find(GameControl.PlayerCar);

		isScorePosted=false;
		
		SpeedMeterNeedle=Resources.Load("Needle") as Texture2D;
		SpeedOMeter=Resources.Load("SpeedMeter") as Texture2D;
		
		HudBg1=Resources.Load("Score") as Texture2D;
		HudBg2=Resources.Load("Coins") as Texture2D;
		// All three states use the same texture, so the pause and camera buttons look the same
		// when pressed.
		PauseBtnStyle.normal.background=Resources.Load("Pause") as Texture2D;
		PauseBtnStyle.hover.background=Resources.Load("Pause") as Texture2D;
		PauseBtnStyle.active.background=Resources.Load("Pause") as Texture2D;
		CameraBtnStyle.normal.background=Resources.Load("Camera") as Texture2D;
		CameraBtnStyle.hover.background=Resources.Load("Camera") as Texture2D;
		CameraBtnStyle.active.background=Resources.Load("Camera") as Texture2D;
		
		LoadingTex=Resources.Load("LoadingBg") as Texture2D;
		DialogBgTex=Resources.Load("DialogBackground") as Texture2D;
		PauseDlgTex=Resources.Load("PauseDlgBg") as Texture2D;
		PauseBgTex=Resources.Load("GameOverBg") as Texture2D;
		
		BigFrameTex=Resources.Load("BigFrameBg") as Texture2D;
		SmallFrameTex=Resources.Load("SmallFrameBg") as Texture2D;
		GameOverBgTex=Resources.Load("GameOverBg") as Texture2D;
		CoinsCollectedTex=Resources.Load("CoinsCollected") as Texture2D;
		OverallTopScoreTex=Resources.Load("OverallTopScore") as Texture2D;
		LeaderBoardsTex=Resources.Load("LeaderboardsTitle") as Texture2D;
		PlayerTopScoreTex=Resources.Load("PlayerTopScore") as Texture2D;
		PlayerScoreTex=Resources.Load("PlayerScore") as Texture2D;
		NameDlgTex=Resources.Load("PopupNameBg") as Texture2D;
		
		ResumeBtnStyle.normal.background=Resources.Load("ResumeOff") as Texture2D;
		ResumeBtnStyle.hover.background=Resources.Load("ResumeOn") as Texture2D;
		ResumeBtnStyle.active.background=Resources.Load("ResumeOn") as Texture2D;
			
		MenuBtnStyle.normal.background=Resources.Load("MenuOff") as Texture2D;
		MenuBtnStyle.hover.background=Resources.Load("MenuOn") as Texture2D;
		MenuBtnStyle.active.background=Resources.Load("MenuOn") as Texture2D;
		
		RestartBtnStyle.normal.background=Resources.Load("RestartOff") as Texture2D;
		RestartBtnStyle.hover.background=Resources.Load("RestartOn") as Texture2D;
		RestartBtnStyle.active.background=Resources.Load("RestartOn") as Texture2D;
		
		SubmitBtnStyle.normal.background=Resources.Load("SubmitOff") as Texture2D;
		SubmitBtnStyle.hover.background=Resources.Load("SubmitOn") as Texture2D;
		SubmitBtnStyle.active.background=Resources.Load("SubmitOn") as Texture2D;
				
		NameTfStyle.normal.background=Resources.Load("TextBg") as Texture2D;
			
		GOMenuBtnStyle.normal.background=Resources.Load("GOMenuOff") as Texture2D;
		GOMenuBtnStyle.hover.background=Resources.Load("GOMenuOn") as Texture2D;
		GOMenuBtnStyle.active.background=Resources.Load("GOMenuOn") as Texture2D;
		
		GORestartBtnStyle.normal.background=Resources.Load("GORestartOff") as Texture2D;
		GORestartBtnStyle.hover.background=Resources.Load("GORestartOn") as Texture2D;
		GORestartBtnStyle.active.background=Resources.Load("GORestartOn") as Texture2D;
		
		LeaderBoardsStyle.normal.background=Resources.Load("LeaderOff") as Texture2D;
		LeaderBoardsStyle.hover.background=Resources.Load("LeaderOn") as Texture2D;
		LeaderBoardsStyle.active.background=Resources.Load("LeaderOn") as Texture2D;
		
		// A square whose side is 0.12 of the screen width, in top-left GUI coordinates; on a
		// 1280x720 screen it is (64, 504, 153.6, 153.6). Update uses the same rect for touch
		// hit-testing and ShowHUD uses it for drawing.
		BoostBtnRect=new Rect(0.05f*w, 0.7f*h, 0.12f*w, 0.12f*w);
		BoostBtnTex=Resources.Load("Boost") as Texture2D;
		BoostBtnSelectedTex=Resources.Load("BoostSelected") as Texture2D;
		BoostBarFrameTex=Resources.Load("BarFrame") as Texture2D;
		BoostBarRedTex=Resources.Load("BarRed") as Texture2D;
		BoostBarBrownTex=Resources.Load("BarBrown") as Texture2D;
		BoostBarGreenTex=Resources.Load("BarGreen") as Texture2D;
		
		mainCamera=GameObject.Find("Camera");
		cameraScript=(CameraSmoothFollow)(mainCamera.transform.GetComponent("CameraSmoothFollow"));
		
		DialogsBgRect = new LTRect(0,0,w,h);
		// The pause panel starts just past the right edge (x = w) and the game-over frames start
		// off-screen. Widths are in units of h, so the panels keep their shape on wide screens.
		PauseDlgRect = new LTRect(w,0,0.98f*h,h);
		GOBigFrameRect = new LTRect(0.1f*h, -h, 0.99f*h,h);
		GOSmallFrameRect = new LTRect(w, 0.2f*h, 0.67f*h, 0.6f*h);
		
		ShowAds=false;
	}
	
	public void Update ()
	{
		// Muted always pauses audio; with sound on, audio is unpaused unless the car has crashed,
		// in which case CarCrashed pauses it.
		if(!GameControl.GetInstance().VolumeOn)
			AudioListener.pause=true;
		else if(!GameControl.GetInstance().isCrashed)
			AudioListener.pause=false;
		
		// A new coroutine starts on every crashed frame; CrashTimeNoted makes sure only the first
		// one changes state.
		if(GameControl.GetInstance().isCrashed)
			StartCoroutine(CarCrashed());
		
		// Truncated to whole units per second; ShowHUD uses it to rotate the needle.
		currentSpeed=(int)target.GetComponent<Rigidbody>().velocity.magnitude;
		// A live touch inside the boost rect sets boost, and any touch that ends or is cancelled
		// anywhere clears it. Touches are handled in order, so the last one decides the frame.
		// Live touches outside the rect and frames with no touches leave the flag as it was.
		foreach(Touch t in Input.touches) 
		{
			if(t.phase!=TouchPhase.Canceled && t.phase!=TouchPhase.Ended)
			{
				// Input positions have a bottom-left origin and GUI rects a top-left one, so y is
				// flipped before the test.
				Vector2 touchPos = new Vector2(t.position.x,Screen.height-t.position.y);
				if(BoostBtnRect.Contains(touchPos))
				{
					GameControl.isBoosted=true;
				}
			}
			else if(t.phase==TouchPhase.Canceled || t.phase==TouchPhase.Ended)
			{
				GameControl.isBoosted=false;
			}
			
			
			
		}
		// When not boosting, an over-speed car gets its velocity replaced by pure forward motion:
		// with NormalSpeed 30 and a measured 42, velocity becomes (0, 0, 30) and any sideways
		// component is dropped.
		if(GameControl.isBoosted)
		{
			GameControl.GetInstance().Speed=GameControl.GetInstance().TopSpeed;
		}
		else if(currentSpeed>GameControl.GetInstance().NormalSpeed)
		{
			GameControl.GetInstance().Speed=GameControl.GetInstance().NormalSpeed;
			target.GetComponent<Rigidbody>().velocity=new Vector3(0,0,GameControl.GetInstance().NormalSpeed);
		}
		
	}
	
	public IEnumerator CarCrashed()
	{
		// The first call records the crash time, switches to the game-over screen, and arms
		// StartAnimation so that dialog plays its entry tween once.
		if(!CrashTimeNoted)
		{
			StartAnimation = true;
			GameState=GameStates.OVER;
			
			StartTime=Time.time;
			CrashTimeNoted=true;
		}
		
		yield return new WaitForSeconds(1);
		AudioListener.pause=true;
	}
	
	void OnGUI()
	{
		// Forces full opacity on GUI.color at the start of each GUI pass.
		float alpha = 1.0f;
    	Color backgroundColor  = GUI.color;
    	backgroundColor.a = alpha;
    	GUI.color  = backgroundColor;
		
		if(GameState==GameStates.RUNNING)
			ShowHUD();
		else if(GameState==GameStates.PAUSED)
			ShowPauseDialog();
		else if(GameState==GameStates.OVER)
			ShowGameOverDialog();
		else if(GameState==GameStates.LOADING)
			ShowLoading();
	}

	public void ShowGameOverDialog() 
	{
		PlayerPrefs.SetInt("gameover_ads", 1);
		if(!GameControl.GetInstance().VolumeOn)
			AudioListener.pause=true;
		else if(!GameControl.GetInstance().isCrashed)
			AudioListener.pause=false;
		
		// The entry tween snaps the backdrop alpha to 0 and fades it in after 0.5s. The big frame
		// drops from y = -h to 0 and the small frame slides in from x = w to 0.45h. Completion
		// passes PAUSED, so OnAnimEnd sets timeScale to 0 and the game freezes behind the dialog.
		if (StartAnimation){
			StartAnimation = false;
			LeanTween.alpha(DialogsBgRect, 0, 0.001f);
			LeanTween.alpha(DialogsBgRect, 1, 0.5f).setDelay(0.5f);
			LeanTween.move(GOBigFrameRect, new Vector2(GOBigFrameRect.rect.x*0,0), 1f).setEase(LeanTweenType.easeOutQuad);
			LeanTween.move (GOSmallFrameRect,new Vector2(0.45f*h, GOSmallFrameRect.rect.y), 1f).setEase(LeanTweenType.easeOutQuad).setOnComplete(state => OnAnimEnd((GameStates)state)).setOnCompleteParam(GameStates.PAUSED);
		}
		
		int BestScore=0;
		int score=GameControl.score;
		if(PlayerPrefs.HasKey(GameControl.BEST_SCORE_KEY))
			BestScore=PlayerPrefs.GetInt(GameControl.BEST_SCORE_KEY);
		
		// This runs every frame, but after the first write BestScore equals score, so the save
		// happens only once per new record.
		if(BestScore<score)
		{
			PlayerPrefs.SetInt(GameControl.BEST_SCORE_KEY,score);
			PlayerPrefs.Save();
		}
		
		string CoinsText=string.Empty+GameControl.coins;
		string PlayerScoreText=string.Empty+score;
		string PlayerTopScoreText=string.Empty+((BestScore<=score)?score:BestScore);
		// The all-time best uses a separate key and reads as 0 when it is absent.
		string OverallScoreText=string.Empty+PlayerPrefs.GetInt(GameControl.GAME_BESTSCORE_KEY);
		
		GUI.DrawTexture(DialogsBgRect.rect, GameOverBgTex);
		
		GUI.BeginGroup(GOBigFrameRect.rect);
		
		// Child rects inside BeginGroup are relative to the frame's origin, so these sizes (0.99h
		// by h) make the layout move with the tween.
		int W2=(int)GOBigFrameRect.rect.width;
		int H2=(int)GOBigFrameRect.rect.height;
		
		GUI.DrawTexture(new Rect(0,0,Screen.width*0.45f,Screen.height*1), BigFrameTex);
		MainGUI.fontSize=GameControl.GetFontSize(25);
		MainGUI.alignment=TextAnchor.MiddleCenter;
		GUI.Label(new Rect(0.2f*W2, 0.5f*H2, 0.35f*W2, 0.1f*H2), CoinsText, MainGUI);
		
		// timeScale is restored first because the dialog has frozen it. The coins are banked, then
		// the game data is reset, then the same scene is reloaded.
		if ( GUI.Button (new Rect(0.2f*W2,0.7f*H2,0.2f*W2,0.1f*H2), string.Empty, GORestartBtnStyle)) 
		{
			Time.timeScale=1;
			GameState=GameStates.LOADING;
			SaveCoins();
			GameControl.GetInstance().ResetGameData();
			isScorePosted=false;
			Application.LoadLevel(Application.loadedLevel);
		}

		if(GUI.Button (new Rect(0.41f*W2,0.7f*H2,0.2f*W2,0.1f*H2), string.Empty, GOMenuBtnStyle)) 
		{
			if(!ShowAds)
				ShowAds=true;
			GameState=GameStates.LOADING;
			SaveCoins();
			GameControl.GetInstance().ResetGameData();
			isScorePosted=false;
			Time.timeScale=1;
			Application.LoadLevel("Menu");
		}
		GUI.EndGroup();
		
		//----------SMALL FRAME--------------//
		GUI.BeginGroup(GOSmallFrameRect.rect);
		
		int W3=(int)GOSmallFrameRect.rect.width;
		int H3=(int)GOSmallFrameRect.rect.height;
		GUI.DrawTexture(new Rect(0,0,W3,H3), SmallFrameTex);
		// Labels in the small frame are laid out with the big frame's W2 and H2, so they scale
		// with that frame's size.
		GUI.Label(new Rect(0.22f*W2, 0.44f*H2, 0.35f*W2, 0.1f*H2),PlayerScoreText, MainGUI);
		
		GUI.Label(new Rect(0.28f*W2, 0.22f*H2, 0.35f*W2, 0.1f*H2), PlayerTopScoreText, MainGUI);
		GUI.EndGroup();

	}
	
	public void ShowPauseDialog()
	{
		// Armed by the HUD pause button, which also snapped the backdrop alpha to 0. The backdrop
		// fades in while the panel slides from x = w to w - 1.6h; on 1280x720 that is x = 128.
		// Completion with PAUSED freezes time.
		if (StartAnimation){
			StartAnimation = false;
			LeanTween.alpha(DialogsBgRect, 1, 0.5f);
			LeanTween.move (PauseDlgRect,new Vector2(w-1.6f*h ,PauseDlgRect.rect.y), 0.5f).setEase(LeanTweenType.easeOutQuad).setOnComplete(state => OnAnimEnd((GameStates)state)).setOnCompleteParam(GameStates.PAUSED);
		}
		
		GUI.DrawTexture(DialogsBgRect.rect, PauseBgTex);
		
		GUI.BeginGroup(PauseDlgRect.rect);
		int width=(int)PauseDlgRect.rect.width;
		int height=(int)PauseDlgRect.rect.height;
		GUI.DrawTexture(new Rect(0,0,width,height), PauseDlgTex);
		
		// This runs on every frame of the dialog, so with sound on the listener is unpaused again
		// right after the pause button paused it.
		if(!GameControl.GetInstance().VolumeOn)
			AudioListener.pause=true;
		else
			AudioListener.pause=false;
		
		// AddBool is set by the pause button, so the Pause preference is written once per pause.
		if (AddBool) 
		{
			PlayerPrefs.SetInt("Pause",1);
			AddBool = false;
		}
		// Resume restores time and arms EndAnimation; the exit tween starts at the end of this
		// same GUI call.
		if ( GUI.Button (new Rect(0.2f*width ,0.3f*height,0.4f*width,0.1f*width), string.Empty, ResumeBtnStyle)) 
		{
			Time.timeScale=1;
			EndAnimation=true;
			if(GameControl.GetInstance().VolumeOn)
				AudioListener.pause=false;
			
		}

		if (GUI.Button (new Rect(0.26f*width ,0.43f*height,0.4f*width,0.1f*width), string.Empty, MenuBtnStyle)) 
		{
			Application.LoadLevel("Menu"); 
			// LoadLevel switches scenes at the next frame, so the state change and reset after it
			// still take effect.
			GameState=GameStates.LOADING;
			GameControl.GetInstance().ResetGameData();
		}
		
		if (GUI.Button (new Rect(0.32f*width ,0.56f*height,0.4f*width,0.1f*width), string.Empty, RestartBtnStyle)) 
		{
			
			Time.timeScale=1;
			GameState=GameStates.LOADING;
			GameControl.GetInstance().ResetGameData();
			Application.LoadLevel(Application.loadedLevel);
		}
		
		GUI.EndGroup();
		
		// The exit tween slides the panel back to x = w and fades the backdrop. GameState stays
		// PAUSED until OnAnimEnd receives RUNNING, so the dialog keeps drawing while it slides
		// out.
		if (EndAnimation){
			EndAnimation = false;
			LeanTween.alpha(DialogsBgRect, 0, 0.5f);
			LeanTween.move (PauseDlgRect,new Vector2(w ,(PauseDlgRect.rect.y)), 0.5f).setEase(LeanTweenType.easeOutQuad).setOnComplete(state => OnAnimEnd((GameStates)state)).setOnCompleteParam(GameStates.RUNNING);
		}
	}

	public void OnAnimEnd(GameStates state) 
	{
		// RUNNING only updates the state, PAUSED only sets timeScale to 0 and leaves GameState
		// alone, and any other value does nothing.
		switch (state) 
		{
		case GameStates.RUNNING:
			GameState=state;
			break;
		case GameStates.PAUSED:
			Time.timeScale=0;
			break;
		}
	}
	
	public void ShowLoading()
	{
		GUI.DrawTexture(new Rect(0,0,w,h),LoadingTex);
		
		MainGUI.fontSize=GameControl.GetFontSize(10);
		MainGUI.normal.textColor=Color.white;
		MainGUI.alignment=TextAnchor.MiddleCenter;
		// Centred box half the screen wide and 0.1w tall; on 1280x720 it is (320, 296, 640, 128).
		GUI.Label(new Rect(0.5f*w-(0.5f*w)*0.5f,0.5f*h-(0.1f*w)*0.5f,0.5f*w,0.1f*w), "Loading...", MainGUI);
	}
	
	public void SaveCoins()
	{
		// Adds the round's coins to the stored total (0 when the key is absent). Each call adds
		// again, so it must run once per round; each game-over button calls it once before
		// leaving.
		int totalCoins=GameControl.coins+PlayerPrefs.GetInt(GameControl.COINS_KEY);
		PlayerPrefs.SetInt(GameControl.COINS_KEY,totalCoins);
		PlayerPrefs.Save();
	}

    public void ShowHUD()
	{
		bool isBoosted=GameControl.isBoosted;
		
		MainGUI.fontSize=GameControl.GetFontSize(25);
		MainGUI.fontStyle=FontStyle.Italic;
		MainGUI.alignment=TextAnchor.MiddleCenter;
		GUI.DrawTexture(new Rect(0.03f*w,0.03f*h,0.25f*w,0.07f*w),HudBg1);
		GUI.DrawTexture(new Rect(0.7f*w,0.03f*h,0.25f*w,0.07f*w),HudBg2);
		
		
		GUI.Label(new Rect(0.04f*w,0.058f*h,0.19f*w,0.1f*h),""+GameControl.score,MainGUI);
		GUI.Label(new Rect(0.75f*w,0.058f*h,0.16f*w,0.1f*h),""+GameControl.coins,MainGUI);
		
		
		// Pausing mutes audio, arms the pause entry tween, and hides the backdrop so
		// ShowPauseDialog can fade it in.
		if (GUI.Button (new Rect(w-(0.06f*w),0.13f*h,0.06f*w,0.049f*w), string.Empty, PauseBtnStyle))
		{
			AudioListener.pause=true;
			StartAnimation = true;
			GameState=GameStates.PAUSED;
			LeanTween.alpha(DialogsBgRect, 0, 0.5f);
			AddBool = true;
		}
		
		
		

		// Only the image reflects the flag; Update handles the boost input through the same rect.
		if(isBoosted)
			GUI.DrawTexture(BoostBtnRect,BoostBtnSelectedTex);
		else
			GUI.DrawTexture(BoostBtnRect,BoostBtnTex);
		
		//Speed Meter
        Rect r=new Rect(0.03f*w,0.65f*h,0.32f*h,0.32f*h);
		GUI.BeginGroup(r);
		float width=r.width;
		float height=r.height;
		Rect dialogsBgRect = new Rect(0,0,height, height);
		GUI.DrawTexture(dialogsBgRect, SpeedOMeter);
		// The needle is centred horizontally with its top 0.12h from the group top, and it rotates
		// about the group's centre.
		Rect NeedleRect=new Rect((0.5f*width)-(0.06f*height/2) ,(0.5f*height)-(0.38f*height),0.06f*height,0.4f*height);
        Vector2 NeedleRotationPivot = new Vector2(0.5f*height,0.5f*height);
        
        // Zero speed points the needle at -140 degrees, about 180 points it upright, and 100 gives
        // -62.
        float angle = (currentSpeed*0.78f)-140; 
        // The rotation applies to what is drawn after it in this group, which here is only the
        // needle.
        GUIUtility.RotateAroundPivot(angle, NeedleRotationPivot);
		GUI.DrawTexture(NeedleRect, SpeedMeterNeedle);
		
		GUI.EndGroup();
	}
    
	public bool CheckInternet()
	{
		// Reports no connection only when the legacy Network API gives the local address as
		// 0.0.0.0.
		if(Network.player.ipAddress.ToString()=="0.0.0.0")
			return false;
		
		return true;
	}
}
