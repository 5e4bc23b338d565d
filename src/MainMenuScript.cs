/*
 * Unity main-menu script drawn with the immediate-mode GUI: Start loads textures from Resources
 * into the inspector-assigned GUIStyles and caches the screen size, and OnGUI then draws each
 * frame. MapMenu draws the sound toggle and, while showMainMenu holds, the title image and the
 * Play, More Apps and Exit buttons. The toggle writes GameControl's VolumeOn, and Update reads it
 * back each frame to pause or resume the AudioListener. Pressing Play sets isLoading, so later
 * OnGUI passes call ShowLoading, which draws a full-screen loading image and hides the main
 * buttons while the next scene loads.
 */
using System;
using System.Text;

using UnityEngine;
using UnityEngine.UI;



	[Serializable]
	public class MainMenuScript : MonoBehaviour
	{
		public MainMenuScript()
		{
			firstStart = true;
		}
		/// <summary>
		/// Screen width and height, cached once in Start; rects built from them do not follow later
		/// resolution changes, unlike the main buttons, which read Screen directly.
		/// </summary>
		private int w;

		private int h;

		private Texture AboutTex;

		private Texture TitleTex;

		private Texture LoadingTex;

		private bool showAbout;

		public GUIStyle MainGUI;

		public GUIStyle AboutMoreAppsStyle;

		public GUIStyle BackButtonStyle;

		public GUIStyle PlayBtnStyle;

		public GUIStyle AboutBtnStyle;

		public GUIStyle RateBtnStyle;

		public GUIStyle helpBtnStyle;

		public GUIStyle MoreAppsStyle;

		public GUIStyle ExitBtnStyle;

		public GUIStyle SoundBtnStyle;

		private bool firstStart;

		private bool isLoading;

		private LTRect AboutWindowRect;

		private LTRect LevelButton;

		private LTRect SoundBtnRect;

		private LTRect TileRect;

		private LTRect PlayBtnRect;

		private LTRect AboutBtnRect;

		private LTRect RateBtnRect;

		private LTRect MoreAppsBtnRect;

		private LTRect ExitBtnRect;

		private bool showMainMenu;

		private Texture SoundOn;

		private Texture SoundOff;

		public bool sound;

		public GUIStyle icon1;

		public GUIStyle icon2;

		public GUIStyle icon3;

		public GUIStyle icon4;

		public GUISkin mySkin;

		public AudioClip btn_click;

		private bool Credit_bool;

		private bool help_bool;

		private bool More_bool;

		public GUIStyle Credit_Background;

		public GUIStyle Help_Backgorund;

		public virtual void Start()
		{
			showMainMenu = true;
			Credit_bool = false;
			help_bool = false;
			More_bool = false;
			w = Screen.width;
			h = Screen.height;
			sound = true;
			// Reset to 0 here; the Play button sets it to 1 before leaving the scene.
			PlayerPrefs.SetInt("HideBanner1", 0);
			// The "as" casts give null when a resource is missing or not a Texture; the
			// (Texture2D) casts below give null when it is missing but throw when it is another
			// type.
			AboutTex = Resources.Load("aboutus") as Texture;
			TitleTex = Resources.Load("Title") as Texture;
			LoadingTex = Resources.Load("LoadingBg") as Texture;
			SoundOn = Resources.Load("btnSound") as Texture;
			SoundOff = Resources.Load("btnSoundPressed") as Texture;
			// Each style must already be assigned in the inspector, or these writes throw before
			// the rects below are built.
			AboutMoreAppsStyle.normal.background = (Texture2D)Resources.Load("moreApps");
			AboutMoreAppsStyle.hover.background = (Texture2D)Resources.Load("moreAppsPressed");
			AboutMoreAppsStyle.active.background = (Texture2D)Resources.Load("moreAppsPressed");
			BackButtonStyle.normal.background = (Texture2D)Resources.Load("back_btn");
			BackButtonStyle.hover.background = (Texture2D)Resources.Load("back_hvr");
			BackButtonStyle.active.background = (Texture2D)Resources.Load("BackOn");
			PlayBtnStyle.normal.background = (Texture2D)Resources.Load("Playpressd");
			PlayBtnStyle.hover.background = (Texture2D)Resources.Load("Play");
			PlayBtnStyle.active.background = (Texture2D)Resources.Load("Play");
			AboutBtnStyle.normal.background = (Texture2D)Resources.Load("btnAbout");
			AboutBtnStyle.hover.background = (Texture2D)Resources.Load("btnAboutPressed");
			AboutBtnStyle.active.background = (Texture2D)Resources.Load("btnAboutPressed");
			RateBtnStyle.normal.background = (Texture2D)Resources.Load("btnRate");
			RateBtnStyle.hover.background = (Texture2D)Resources.Load("btnRatePressed");
			RateBtnStyle.active.background = (Texture2D)Resources.Load("btnRatePressed");
			helpBtnStyle.normal.background = (Texture2D)Resources.Load("icon2");
			MoreAppsStyle.normal.background = (Texture2D)Resources.Load("btnMoreApps");
			MoreAppsStyle.hover.background = (Texture2D)Resources.Load("btnMoreAppsPressed");
			MoreAppsStyle.active.background = (Texture2D)Resources.Load("btnMoreAppsPressed");
			SoundBtnStyle.normal.background = (Texture2D)Resources.Load("btnSound");
			ExitBtnStyle.normal.background = (Texture2D)Resources.Load("exit2pre");
			ExitBtnStyle.hover.background = (Texture2D)Resources.Load("exit2");
			ExitBtnStyle.active.background = (Texture2D)Resources.Load("exit2");
			icon2.normal.background = (Texture2D)Resources.Load("icon2");
			Credit_Background.normal.background = (Texture2D)Resources.Load("CreditBg");
			Help_Backgorund.normal.background = (Texture2D)Resources.Load("CreditBg");
			// At 1920x1080 this gives x 1728, y 756, width 115.2 and height 96; width and height
			// both scale with screen width, so the button stays square-ish.
			SoundBtnRect = new LTRect(0.9f * w, 0.7f * h, 0.06f * w, 0.05f * w);
			TileRect = new LTRect(0, 0, 0.4f * w, h);
		}

		public virtual void Update()
		{
			// Runs every frame, so any change MapMenu makes to VolumeOn takes effect in the next
			// Update.
			if (!GameControl.GetInstance().VolumeOn)
			{
				AudioListener.pause = true;
			}
			else
			{
				AudioListener.pause = false;
			}
		}

		public virtual void OnGUI()
		{
			// Drawn before MapMenu so the menu's toggle still paints on top of the loading image;
			// ShowLoading also clears showMainMenu, hiding the main buttons.
			if (isLoading)
			{
				ShowLoading();
			}
			MapMenu();
		}

		public virtual void MapMenu()
		{
			// sound starts true in Start, so the first GUI pass forces VolumeOn on whatever
			// GameControl held before.
			sound = GUI.Toggle(SoundBtnRect.rect, sound, string.Empty, SoundBtnStyle);
			if (sound)
			{
				SoundBtnStyle.normal.background = (Texture2D)SoundOn;
				GameControl.GetInstance().VolumeOn = true;
			}
			else
			{
				SoundBtnStyle.normal.background = (Texture2D)SoundOff;
				GameControl.GetInstance().VolumeOn = false;
			}
			Color guiColor = GUI.color;
			guiColor.a = 1f;
			GUI.color = guiColor;
			if (showMainMenu)
			{
				GUI.DrawTexture(TileRect.rect, TitleTex);
				if (GUI.Button(new Rect(Screen.width * 0.04f, Screen.height * 0.2f, Screen.width * 0.18f, Screen.height * 0.15f), string.Empty, PlayBtnStyle))
				{
					PlayerPrefs.SetInt("HideBanner1", 1);
					// Makes the following OnGUI passes draw the loading screen until the new scene
					// replaces this one.
					isLoading = true;
					Application.LoadLevel("ModeSelectin");
				}
				if (GUI.Button(new Rect(Screen.width * 0.09f, Screen.height * 0.45f, Screen.width * 0.18f, Screen.height * 0.15f), string.Empty, MoreAppsStyle))
				{
					Application.OpenURL("https://play.google.com/store/apps/dev?id=DEVELOPER_ID");
					// The click sound depends on this stored string, not on the sound toggle
					// above.
					if (PlayerPrefs.GetString("Sound Status") == "True")
					{
						audio.PlayOneShot(btn_click, 20f);
					}
				}
				if (GUI.Button(new Rect(Screen.width * 0.14f, Screen.height * 0.7f, Screen.width * 0.18f, Screen.height * 0.15f), string.Empty, ExitBtnStyle))
				{
					Application.Quit();
				}
			}
			// Full-screen invisible button over the credit background; any click closes it and
			// restores the main menu.
			if (Credit_bool && GUI.Button(new Rect(0, 0, w, h), string.Empty, Credit_Background))
			{
				Credit_bool = false;
				showMainMenu = true;
			}
		}

		public virtual void ShowLoading()
		{
			showMainMenu = false;
			GUI.DrawTexture(new Rect(0, 0, w, h), LoadingTex);
			// Font size comes from GameControl; colour and alignment are reset on every call.
			MainGUI.fontSize = GameControl.GetFontSize(10);
			MainGUI.normal.textColor = Color.white;
			MainGUI.alignment = TextAnchor.MiddleCenter;
			// The label is half the screen wide and a tenth of the width tall, centred: at
			// 1920x1080 x = 960 - 480 = 480 and y = 540 - 96 = 444.
			GUI.Label(new Rect(0.5f * w - 0.5f * w * 0.5f, 0.5f * h - 0.1f * w * 0.5f, 0.5f * w, 0.1f * w), "Loading...", MainGUI);
		}
	}
