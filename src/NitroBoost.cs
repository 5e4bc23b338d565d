/*
 * Marks a nitro pickup as collected once the player car comes within gap units of it on both x and
 * z (height is ignored), setting the static Collected flag and GameControl.NosCollected. Because
 * Collected is shared, one collection blocks the others until Reset or any pickup's OnEnable
 * clears it.
 */
using UnityEngine;
using System.Collections;

public class NitroBoost : MonoBehaviour
{
	Transform target;
	int gap = 5;
	public static bool Collected;
	public static bool anim;
	public void Start () 
	{
		target=GameObject.Find(GameControl.PlayerCar).transform;
		
	}
	public static void Reset()
	{
		anim=false;
		Collected=false;
	}
	public void Update () 
	{
		if(!(target.position.x>transform.position.x+gap))
			if(!(target.position.x<transform.position.x-gap))
				if(!(target.position.z>transform.position.z+gap))
					if(!(target.position.z<transform.position.z-gap))
		{
			if(!Collected)
			{
				Collected=true;
				GameControl.NosCollected=true;
			}
		}
	}
	void OnEnable()
	{
		Collected=false;
	}
	public IEnumerator DestroyObject()
	{
		yield return new WaitForSeconds(0.5f);
		gameObject.SetActive(false);
	}
}
