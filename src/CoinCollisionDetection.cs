using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A coin of the pyramid: the player's car collects it by running into it, and it stays hidden until
/// the next Reset.
/// </summary>
public class CoinCollisionDetection : MonoBehaviour
{
	// Static, so one Reset brings back every collected coin.
	static List<GameObject> collected = new List<GameObject>();

	public static void Reset()
	{
		foreach (GameObject coin in collected)
			coin.SetActive(true);
		collected.Clear();
	}

	void OnCollisionEnter(Collision collision)
	{
		if (collision.gameObject.name == GameControl.PlayerCar)
		{
			GameControl.coins++;
			collected.Add(gameObject);
			gameObject.SetActive(false);
		}
	}
}
