using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the game as the start does, from a known state, with its own PlayerPrefs file.
public abstract class Play : IDisposable
{
	protected readonly StringWriter Output = new StringWriter();

	protected Play()
	{
		PlayerPrefs.FilePath = Path.GetTempFileName();
		Time.timeScale = 1;
		AudioListener.pause = false;
		Input.keys.Clear();
		Input.axes.Clear();
		Input.acceleration = Vector3.zero;
		Input.Release();
		GameControl.PlayerCar = "FerrariEnzo";
		GameControl.GetInstance().VolumeOn = true;
		GameControl.GetInstance().ResetGameData();
		UnityPlayer.Open(Output);
	}

	public void Dispose() { File.Delete(PlayerPrefs.FilePath); }

	protected static void Run(params string[] commands)
	{
		foreach (string command in commands) UnityPlayer.Execute(command);
	}

	protected static Draw Drawn(string texture) { return GUI.draws.FirstOrDefault(d => d.texture == texture); }
	protected static string Text(string path) { return GameObject.Find(path).GetComponent<Text>().text; }
	protected static GameObject Car { get { return GameObject.Find(GameControl.PlayerCar); } }
	protected static PlayerCar_Script Driver { get { return Car.GetComponent<PlayerCar_Script>(); } }

	protected static Car2AIScript[] Traffic
	{
		get { return Engine.Objects.Select(g => g.GetComponent(typeof(Car2AIScript))).OfType<Car2AIScript>().ToArray(); }
	}

	// Races until the first traffic car is on the road and has started, and returns it.
	protected static Car2AIScript FirstTraffic()
	{
		for (int i = 0; i < 600 && Traffic.Length == 0; i++) Engine.Frame();
		Engine.Frame();
		return Traffic[0];
	}

	// Puts a traffic car at an offset from the player's car.
	protected static void Beside(Car2AIScript traffic, float x, float z)
	{
		traffic.transform.position = new Vector3(Car.transform.position.x + x, GameControl.CarPosY, Car.transform.position.z + z);
	}
}
