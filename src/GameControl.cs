using UnityEngine;

/// <summary>
/// The game's shared state: one instance for the whole run, made on first use, so it outlives scene
/// loads, and the static values every scene reads.
/// </summary>
public class GameControl
{
	static GameControl instance;

	//Chosen car, the name of its GameObject
	public static string PlayerCar = "FerrariEnzo";
	public static int score;
	public static int coins;
	public static bool isBoosted;
	public static bool NosCollected;

	//Lane x positions and heights of the traffic
	public static float TruckPosRight = -43.2185f;
	public static float TruckPosLeft = -72.46499f;
	public static float TruckPosCenter = -58.78091f;
	public static float CarPosRight = -72.94198f;
	public static float CarPosLeft = -32.33994f;
	public static float CarPosCenter = -58.72127f;
	public static float TruckPosY = 0.3f;
	public static float CarPosY = 0.3f;

	// A traffic car drives this far before it changes lane, and is recycled once the player is this far past it.
	public static float distanceToCover = 100;
	public static int destroyAfterDistance = 300;

	//PlayerPrefs keys
	public const string BEST_SCORE_KEY = "BestScore";
	public const string GAME_BESTSCORE_KEY = "GameBestScore";
	public const string COINS_KEY = "Coins";

	public bool VolumeOn = true;
	public bool isCrashed;
	public int CountForBlast;
	public int Speed;
	public int NormalSpeed;
	public int TopSpeed;

	public static GameControl GetInstance()
	{
		if (instance == null)
			instance = new GameControl();
		return instance;
	}

	public void SetSpeedLimits(int normal, int top)
	{
		NormalSpeed = normal;
		TopSpeed = top;
		Speed = normal;
	}

	public void AddScore(int points)
	{
		score += points;
	}

	// Clears the run; the sound flag stays.
	public void ResetGameData()
	{
		score = 0;
		coins = 0;
		isBoosted = false;
		NosCollected = false;
		isCrashed = false;
		CountForBlast = 0;
		Speed = NormalSpeed;
	}

	// A font size given for an 800x480 screen, scaled to the screen's height.
	public static int GetFontSize(int size)
	{
		return size * Screen.height / 480;
	}
}
