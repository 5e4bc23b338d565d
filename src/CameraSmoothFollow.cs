using UnityEngine;

/// <summary>
/// Keeps the race camera behind and above the player's car, easing toward that place each frame.
/// </summary>
public class CameraSmoothFollow : MonoBehaviour
{
	public float distance = 10;
	public float height = 5;
	public float damping = 10;
	Transform target;

	public void Start()
	{
		target = GameObject.Find(GameControl.PlayerCar).transform;
	}

	// After the car has moved this frame
	public void LateUpdate()
	{
		Vector3 wanted = target.position - target.forward * distance + Vector3.up * height;
		transform.position = Vector3.Lerp(transform.position, wanted, Time.deltaTime * damping);
	}
}
