/*
 * Drives one traffic car. Each frame it moves the car forward in the Standard scene or backward in
 * Survival, and blinks its indicators about every half second. Once the car has covered
 * GameControl.distanceToCover along z, NavigateToRight or NavigateToLeft steer it into the next
 * lane. setPosition reactivates a recycled car and resets its state, and FindVehicleDistance
 * records the sideways gap that the steering methods treat as 100 percent. A hit from a player car
 * lifts and spins the car, shows a score popup, and spawns explosion effects when the shared blast
 * count is even. Repeating timers destroy those effects and clear the popup.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

[System.Serializable]
public class Car2AIScript : MonoBehaviour
{
	private Transform mTransform;
	/// <summary>
	/// Z coordinate noted in Start or setPosition; distanceCovered is measured from it.
	/// </summary>
	private float startPoint;
	private float distanceCovered;
	/// <summary>
	/// Set once the remaining sideways distance drops to 1 percent or less; stops the steering and
	/// the indicator lighting.
	/// </summary>
	private bool turned;
	private bool activated;
	public CarDirection carDirection = CarDirection.Right;
	public CarPosition carPosition = CarPosition.Left;

	private RaycastHit hit;
	private GameObject PlayerCar;
	
	public GameObject canvasExplosionScore;

	public GameObject explosivePrefab;
	public GameObject leftPos1; 
	public GameObject leftPos2;
	public GameObject leftPos3;
	
	public GameObject rightPos1;
	public GameObject rightPos2;
	public GameObject rightPos3;
	
	public GameObject enginePos1;
	public GameObject enginePos2;
	public GameObject enginePos3;

	public GameObject trunkPos1;
	public GameObject trunkPos2;
	public GameObject trunkPos3;
	
	GameObject L1;
	GameObject L2;
	GameObject L3;
	
	GameObject R1;
	GameObject R2;
	GameObject R3;
	
	GameObject E1;
	GameObject E2;
	GameObject E3;
	
	GameObject T1;
	GameObject T2;
	GameObject T3;
	
	public GameObject ExplosionSound;
	GameObject V1;
	public GameObject ThisCar;
	
	/// <summary>
	/// True from a collision until two seconds after the effects step; while set, Update lifts and
	/// spins ThisCar.
	/// </summary>
	public bool pullUp = false;	
	
	GameObject myPlayerCar;	
	GameObject GameCamera;	

	private float TrackRightPos;
	private float TrackLeftPos;
	private float TrackCenterPos;
	/// <summary>
	/// Sideways gap at placement, used as the 100 percent reference while steering; a position with
	/// no case in FindVehicleDistance keeps the earlier value.
	/// </summary>
	private float TotalDistanceRight;
	private float TotalDistanceLeft;
	private int TyreRotationSpeed = 10;
	/// <summary>
	/// Yaw in degrees applied on the next steering call; setPosition does not reset it, so a reused
	/// car starts its next turn with the last computed value.
	/// </summary>
	private float rotationValue = 0.5f;
	private bool SpeedAdded;
	private Transform TmRightIndicator;
	private Transform TmLeftIndicator;
	private float LastNotedTime;
	/// <summary>
	/// Current blink phase; true means the indicators were just switched on.
	/// </summary>
	private bool Indicators;
	private float sideWaysensorlength = 7;
	private GameGUI GUIScript;
	
	public AudioClip coinsSound;


	public virtual void Awake ()
	{
		 mTransform = transform;
		 TrackRightPos = GameControl.TruckPosRight;
		 TrackLeftPos = GameControl.TruckPosLeft;
		 TrackCenterPos = GameControl.TruckPosCenter;
	
		 TmRightIndicator = mTransform.Find("IndicatorRight");
		 TmLeftIndicator = mTransform.Find("IndicatorLeft");
		 // Both indicators start hidden until the first blink in Update.
		 TmRightIndicator.renderer.enabled = false;
		 TmLeftIndicator.renderer.enabled = false;  
   	}
	
	public virtual void Start ()
	{
		
		startPoint = mTransform.position.z;
		PlayerCar = GameObject.Find(GameControl.PlayerCar);	
		LastNotedTime = Time.time;
		// Effects are destroyed at 2 s and then every 5 s; the popup is cleared at 1 s and then
		// every 4 s.
		InvokeRepeating ("DestroyExplosives", 2.0F, 5.0F);
		InvokeRepeating ("EmptyText", 1.0f, 4.0f);
		GUIScript = (GameGUI) GameObject.Find("Controller").GetComponent("GameGUI");
		canvasExplosionScore = GameObject.Find("Canvas/ExplosionScore");
		GameCamera = GameObject.Find(GameControl.PlayerCar+"/Camera");

		// Cars placed in the scene get their sideways gap here; recycled cars get it from
		// setPosition.
		FindVehicleDistance (carDirection);
	}
	
	public virtual void Update ()
	{	
		if(pullUp)
		{
			ThisCar.transform.Translate(Vector3.up * Time.deltaTime * 20);
			// The parity of the shared blast count decides whether the car spins one way or the
			// other about z.
			if(GameControl.GetInstance().CountForBlast % 2 ==0)
				ThisCar.transform.Rotate(0.0F, 0.0F, Time.deltaTime * 100);
			else
				ThisCar.transform.Rotate(0.0F, 0.0F,-Time.deltaTime * 100);
		}

		if(!pullUp)
		{
			// Zeroes the x, y and z Euler angles one after another, so ThisCar stays level
			// whenever it is not pulled up.
			Vector3 angles = ThisCar.transform.eulerAngles;
			angles.x = 0;
			ThisCar.transform.eulerAngles = angles;
			angles = ThisCar.transform.eulerAngles;
			angles.y = 0;
			ThisCar.transform.eulerAngles = angles;
			angles = ThisCar.transform.eulerAngles;
			angles.z = 0;
			ThisCar.transform.eulerAngles = angles;
		}

		float elapsed = Time.time - LastNotedTime;
		// Elapsed time is rounded to tenths, so a frame at 0.46 s counts as 0.5. The blink phase
		// flips on the first frame whose rounded value reaches 0.5, and the timer restarts there.
		elapsed = Mathf.Round(elapsed*10)/10;
		if(elapsed >= 0.5f)
		{
			LastNotedTime = Time.time;
			if(Indicators)
			{
				// A Static car blinks both sides; a turning car blinks only its own side, and only
				// until it has turned.
				if(carDirection == CarDirection.Static)
				{
					TmRightIndicator.renderer.enabled = false;
					TmLeftIndicator.renderer.enabled = false;
				}
				else if(carDirection == CarDirection.Right)
					TmRightIndicator.renderer.enabled = false;
				else if(carDirection == CarDirection.Left)
					TmLeftIndicator.renderer.enabled = false;
				Indicators = false;
			}
			else
			{
				if(carDirection == CarDirection.Static)
				{
					TmRightIndicator.renderer.enabled = true;
					TmLeftIndicator.renderer.enabled = true;
				}
				else if((!turned)&& carDirection == CarDirection.Right)
					TmRightIndicator.renderer.enabled = true;
				else if((!turned)&& carDirection == CarDirection.Left)
					TmLeftIndicator.renderer.enabled = true;
				Indicators = true;
			}
		}
		if(carDirection != CarDirection.Static)
		{
			// Scenes other than these two leave the car standing, but the tyre animation still
			// plays.
			if(Application.loadedLevelName =="Standard")
			mTransform.Translate (Vector3.forward * Time.deltaTime * 58);
			else if(Application.loadedLevelName =="Survival")
				mTransform.Translate (Vector3.back * Time.deltaTime * 20);
			animation.Play("TyresRotation");

			
			// Distance is measured along z, either way, from the z noted at placement.
			distanceCovered = Mathf.Abs(mTransform.position.z - startPoint);


			// Steering runs every frame after the threshold until turned is set; before and after
			// that window the rotation is straightened.
			if((!turned) && distanceCovered >= GameControl.distanceToCover)
			{
				switch(carDirection)
				{
				case CarDirection.Right:
					NavigateToRight();
				break;
				
				case CarDirection.Left:
					NavigateToLeft();
				break;
				
				case CarDirection.Normal:
					// This sets the quaternion's raw y component, not the Euler yaw angle.
					Quaternion normalRotation = mTransform.rotation;
					normalRotation.y = 0;
					mTransform.rotation = normalRotation;
				break;
				}
			}
			else
			{
				Quaternion straightRotation = mTransform.rotation;
				straightRotation.y = 0;
				mTransform.rotation = straightRotation;
			}
		}

		// The gap is truncated to whole units; a car that far behind the player is reset and
		// hidden, so setPosition can reuse it.
		int  diff = (int)(PlayerCar.transform.position.z - mTransform.position.z);
		if(diff >= GameControl.destroyAfterDistance)
		{
			Reset();
			gameObject.SetActive(false);
		}

	}

	public virtual void setPosition(CarDirection direction, CarPosition position)
	{
		// Recycled cars are reactivated here and their start point, turn and blink state reset.
		if (!gameObject.activeSelf)
		    gameObject.SetActive (true);
		startPoint = mTransform.position.z;
		turned = false;
		SpeedAdded = false;		
		LastNotedTime = Time.time;
		Indicators = false;
		TmRightIndicator.renderer.enabled = false;
		TmLeftIndicator.renderer.enabled = false;
		carDirection = direction;
		carPosition = position;	
		FindVehicleDistance(direction);
	} 
	
	/* Calculating the distance covered so far and navigate vehicle in proportional required amount */
	public virtual void NavigateToRight()
	{
		float currentPos = mTransform.position.x;
		float currentDistance;
		if (carPosition == CarPosition.Left)
			currentDistance = Mathf.Abs(TrackCenterPos - currentPos);
		else
			currentDistance = Mathf.Abs(TrackRightPos - currentPos);
		// Gives the remaining distance as a percentage, so it falls from 100. Example: with a gap
		// of 4 and 3 left it is 75, and the next yaw is (100-75)*0.1 = 2.5; at 50 the yaw peaks at
		// 5.
		int percentageCovered = (int) Mathf.Abs(currentDistance * 100 / TotalDistanceRight);
		Quaternion rotation;
		// The yaw applied here is the value computed on the previous call. The first call uses the
		// initial 0.5. Survival cars drive backward, so there the yaw is turned the other way.
		float appliedRotationValue = Application.loadedLevelName =="Survival" ? -rotationValue : rotationValue;
		rotation = mTransform.rotation;
		Vector3 euler = rotation.eulerAngles;
		euler.y = appliedRotationValue;
		rotation.eulerAngles = euler;
		mTransform.rotation = rotation;
		// Truncation means 1.9 percent becomes 1 and ends the turn.
		if(percentageCovered > 1)
		{
			if(percentageCovered > 50)
				rotationValue = (100 - percentageCovered) * 0.1f;
			else if(percentageCovered <= 50)
				rotationValue = percentageCovered * 0.1f;
		}
		else
		turned = true;
		
	}
	
	/* Calculating the distance covered so far and navigate vehicle in proportional required amount */
	public virtual void NavigateToLeft()
	{
		float currentPos = mTransform.position.x;
		float currentDistance;
		if (carPosition == CarPosition.Right)
			currentDistance = Mathf.Abs(TrackCenterPos - currentPos);
		else
			currentDistance = Mathf.Abs(TrackLeftPos - currentPos);
		// Same percentage and yaw profile as NavigateToRight, measured toward the centre or the
		// left lane.
		int percentageCovered = (int) Mathf.Abs(currentDistance * 100 / TotalDistanceLeft);
		Quaternion rotation;
		// This is the mirror of NavigateToRight: a negative yaw steers left, a positive one in Survival.
		float appliedRotationValue = Application.loadedLevelName =="Survival" ? rotationValue : -rotationValue;
		rotation = mTransform.rotation;
		Vector3 euler = rotation.eulerAngles;
		euler.y = appliedRotationValue;
		rotation.eulerAngles = euler;
		mTransform.rotation = rotation;
		if(percentageCovered > 1)
		{
			if(percentageCovered > 50)
				rotationValue = (100 - percentageCovered) * 0.1f;
			else if(percentageCovered <= 50)
				rotationValue = percentageCovered * 0.1f;
		}
		else
		turned = true;
		
	}

	/* Caluclating distance of vehicle to Left and Right road position */
	public virtual void FindVehicleDistance(CarDirection direction)
	{
		// Heading right from the left lane measures to the centre; heading right from the centre
		// measures to the right lane. Left is the mirror, and Static or Normal directions change
		// nothing.
		switch(direction)
		{
		case CarDirection.Right:
			if(carPosition == CarPosition.Left)
			TotalDistanceRight = Mathf.Abs(TrackCenterPos - mTransform.position.x);
			else if(carPosition == CarPosition.Center)
			TotalDistanceRight = Mathf.Abs(TrackRightPos - mTransform.position.x);
		break;
		case CarDirection.Left:
			if(carPosition == CarPosition.Right)
			TotalDistanceLeft = Mathf.Abs(TrackCenterPos - mTransform.position.x);
			else if(carPosition == CarPosition.Center)
			TotalDistanceLeft = Mathf.Abs(TrackLeftPos - mTransform.position.x);
		break;

		}
	}

	/* Reset the car rotation */
	public virtual void Reset()
	{
		// Clears any steering yaw before the car is hidden for reuse.
		mTransform.rotation = Quaternion.identity;
	}

	/// <summary>
	/// Runs as a coroutine and matches the player cars and RoadStream by exact name. The count goes
	/// up at once, effects appear 1.5 s later, and the car is hidden 2 s after that; another hit
	/// during the waits starts a second run.
	/// </summary>
	public virtual IEnumerator OnCollisionEnter (Collision other)
	{
		if((other.gameObject.name=="FerrariEnzo")||(other.gameObject.name=="Murcilago")||(other.gameObject.name=="RoadStream"))
		{
			pullUp = true;
			canvasExplosionScore.GetComponent<Text>().text = "+Score 1000";
			GameControl.GetInstance().CountForBlast = GameControl.GetInstance().CountForBlast +1;
			yield return new WaitForSeconds(1.5f);

			if(GameControl.GetInstance().CountForBlast % 2 ==0)
			{
				// The fields hold only the latest set of effects, which is all DestroyExplosives
				// can reach.
				L1 = (GameObject)Instantiate(explosivePrefab, leftPos1.transform.position, Quaternion.identity);
				L2 = (GameObject)Instantiate(explosivePrefab, leftPos2.transform.position, Quaternion.identity);	
				L3 = (GameObject)Instantiate(explosivePrefab, leftPos3.transform.position, Quaternion.identity);	
				
				R1 = (GameObject)Instantiate(explosivePrefab, rightPos1.transform.position, Quaternion.identity);
				R2 = (GameObject)Instantiate(explosivePrefab, rightPos2.transform.position, Quaternion.identity);	
				R3 = (GameObject)Instantiate(explosivePrefab, rightPos3.transform.position, Quaternion.identity);	
					
				E1 = (GameObject)Instantiate(explosivePrefab, enginePos1.transform.position, Quaternion.identity);
				E2 = (GameObject)Instantiate(explosivePrefab, enginePos2.transform.position, Quaternion.identity);	
				E3 = (GameObject)Instantiate(explosivePrefab, enginePos3.transform.position, Quaternion.identity);	
					
				T1 = (GameObject)Instantiate(explosivePrefab, trunkPos1.transform.position, Quaternion.identity);
				T2 = (GameObject)Instantiate(explosivePrefab, trunkPos2.transform.position, Quaternion.identity);	
				T3 = (GameObject)Instantiate(explosivePrefab, trunkPos3.transform.position, Quaternion.identity);	
					
				// The sound object is left unparented, so it stays where it spawned.
				V1 = (GameObject)Instantiate(ExplosionSound, enginePos1.transform.position, Quaternion.identity);
					
				// Parenting makes the effects follow the car as it lifts.
				L1.transform.parent = transform;
				L2.transform.parent = transform;
				L3.transform.parent = transform;
						
				R1.transform.parent = transform;
				R2.transform.parent = transform;
				R3.transform.parent = transform;
					
				E1.transform.parent = transform;
				E2.transform.parent = transform;
				E3.transform.parent = transform;
					
				T1.transform.parent = transform;
				T2.transform.parent = transform;
				T3.transform.parent = transform;
			}
			// Score is added on every hit, whether or not effects were spawned.
			AddScore();
			yield return new WaitForSeconds(2);
			pullUp = false;
			ThisCar.SetActive(false);
		}
	} 
	
	public virtual void DestroyExplosives()
	{
		// Destroys the last spawned effects on each timer tick, including ones already destroyed
		// before.
		Destroy (L1); Destroy (L2); Destroy (L3);
		Destroy (R1); Destroy (R2); Destroy (R3);
		Destroy (E1); Destroy (E2); Destroy (E3);
		Destroy (T1); Destroy (T2); Destroy (T3);
					
		Destroy (V1);
	} 
	public virtual void AddScore()
	{
		// Adds to the shared static score total.
		GameControl.score += 50;
	}

	public virtual void EmptyText()
	{
		// Runs on the repeating timer, so a popup can vanish anywhere from just after it is set to
		// 4 s later.
		canvasExplosionScore.GetComponent<Text>().text = "";
	}
}
