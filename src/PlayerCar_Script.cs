using System;
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

[Serializable]
public class PlayerCar_Script : MonoBehaviour
{

    public WheelCollider FrontRightWheel;//store the front right wheel component
    public WheelCollider FrontLeftWheel;	//store the front left wheel component
    public WheelCollider BackLeftWheel;	//store the back left wheel component
    public WheelCollider BackRightWheel;//store the back right wheel component
    public float[] GearRatio;	//store the gear ratio
    public int CurrentGear;//get the current gear number for playercar
    public float EngineTorque = 1000;	//set the engine torque
    public float MaxEngineRPM = 6000.0f;//set the maximum engine rpm
    public float MinEngineRPM = 3000.0f;	//set the minimum engine rpm
    private float EngineRPM;	//store the current engine rpm
    private Transform _transform;//get the transform component
    public Transform carBody;//body for the car from which we can change the rotations
    [NonSerialized] //keeps this variable out of serialization
    public static int CurrentSpeed;	//store the current speed of car
    private int PrevSpeed;//store the previous speed of the car to remuember it
    public int topSpeed = 300;// get the top speed limit

    public float input = 0.6f;//get the controller input
    private float sideWaysensorlength = 7;//set the side ray box length
    public GameObject canvasScore;// store the gameobject of canvas score
    public AudioClip au_bikeSound;//audio sound for the bike
    public AudioClip au_crashSound; //audio sound for the crash of the bike with another object

    public GUITexture RacePedal;//get the gui texture for the accelaration pedal
    public GUITexture BrakePedal;//get the gui texture for the brake pedal
	public GUITexture HitCarText;//get the gui texture for the hitCarText

    private GameObject HighwayTrack1;//store the gameobject for track1
    private GameObject HighwayTrack2;//store the gameobject for track2
    private GameObject HighwayTrack3;//store the gameobject for track3
    private bool Track1Placed;//store the condition wether the track 1 has been placed yet
    private bool Track2Placed;//store the condition wether the track 2 has been placed yet
    private bool Track3Placed;//store the condition wether the track 3 has been placed yet

    public Transform Car1Model;//gameobject for the prefab of 1st model car
    public Transform Car2Model;//gameobject for the prefab of 2nd model car
    public Transform TruckModel;//gameobject for the prefab of truck
    private Transform[] Car1Instances;	//array for the instances of 1st car model
    private Transform[] Car2Instances;	//array for the instances of 2nd car model
    private Transform[] TruckInstances;	//array for the instances of truck model
    private Car1AIScript[] Car1InstanceScripts;	//array for attaching the AI script with the instances of 1st car model
    private Car2AIScript[] Car2InstanceScripts;	//array for attaching the AI script with the instances of 2nd car model
    private TruckAIScript[] TruckInstanceScripts;	//array for attached the AI script with the instances of truck model
    private int numOfObjects = 10;//number of objects in each instance to be rendered at once
    private int car1Count;//store the count for instances of 1st car model
    private int car2Count;//store the count for instances of 2nd car model
    private int truckCount;//store the count for instances of trcuk model
    private int startPosition;	//store the starting point for each car to be rendered
    private int startPosForCoins;//store the starting point for the coins to be rendered on the racetrack
    private int startPosForNOS;	//store the starting point for the NOS boost to be rendered on the racetrack
    private int disForCars = 0;//distance between each car which are rendered on the racetrack

    private int disForSideCars;	//distance for the cars to be rendered along the side of the playercar on the racetrack
    private int GapBetweenCars = 100;//store the gap for different cars to be rendered under all conditions
    private float IncreaseInGap;//increase in gap for the instances of cars to be rendered more at the time of higher speed of the playercar

    private float TruckPosRight = GameControl.TruckPosRight;//store the position for the right dover of the car's racetrack
    private float TruckPosLeft = GameControl.TruckPosLeft;// store the position for the left dover of the car's racetrack
    private float TruckPosCenter = GameControl.TruckPosCenter;// store the position for the center dover of the car's racetrack
    private float CarPosRight = GameControl.CarPosRight;//store the position for the right lane of the highway whereon the traffic cars will be rendered 
    private float CarPosLeft = GameControl.CarPosLeft; //store the position for the left lane of the highway whereon the traffic cars will be rendered 
    private float CarPosCenter = GameControl.CarPosCenter;//store the position for the center lane of the highway whereon the traffic cars will be rendered 
    private float TruckPosY;//store the value for the y-Coordinates of the instances of truck models to be rendered
    private float CarPosY;//store the value for the y-Coordinates of the instances of cars models to be rendered

    public PlayerCars PlayerCar;	//get the playercar
    public Transform CoinsPyramid;	//get the pyramid structure coin model
    private float coinsYPos = 0.2726088f;//set the y co-ordinate position for all the coins which to be rendered

    private float bridgePos;//store the position for the bridge on the highway under which the car will pass
    private Transform NitroBoostTm;//get the model for the NOS/Nitro booster
    private Transform NosBoostTm;//get the childobject of playercar having NOS boost effect
    private float NosCollectionTime;//store the time for the effect of NOS/Nitro booster on the playercar
    private bool NosTimeNoted;//store the condition for wether NOS collection has been made or not
    private bool Gased;//store the condition wether the gas pedal of the GUI has been pressed or not
    private bool AddBooll = true;//store the condition wether its possible for the player to be crashed or not and whether add score for the player or not
    public bool HitCar = true;//store the condition 
    public GameObject hitCar2;
    private float CenterOfMassValue;//store the y value for the center of mass of the playercar
    private float steerSensitivity = 5;//store the steering sensitivity of the playercar
    public void Awake()
    {
        // Only the car whose name matches the selected car stays active. The others deactivate
        // themselves before Start runs.
        if (gameObject.name != GameControl.PlayerCar) { gameObject.SetActive(false); }//deactivate the playercar object 
        if (!GameControl.GetInstance().VolumeOn) AudioListener.pause = true;//check for volume on pause condition
        else AudioListener.pause = false;
        _transform = transform; //set the default transform component
    }
    // Use this for initialization
    public void Start()
    {
        canvasScore = GameObject.Find("Canvas/CrossingScore");//find the object for canvas score
        // These repeating timers clear the score popup every 4 seconds after 1 second, and hide
        // hitCar2 every 6 seconds after 2 seconds.
        InvokeRepeating("EmptyText", 1, 4);
        InvokeRepeating("HitEmptyText", 2, 6);
        //positing the accelaration pedal and the brake pedal to the zero vector
        RacePedal.transform.position = Vector3.zero;
        RacePedal.transform.localScale = Vector3.zero;
        BrakePedal.transform.position = Vector3.zero;
        BrakePedal.transform.localScale = Vector3.zero;
		HitCarText.transform.position = Vector3.zero;
		HitCarText.transform.localScale = Vector3.zero;

		// The transform must have a child named "NosBoost", since it is used without a null check.
		NosBoostTm = transform.Find("NosBoost"); 
		NosBoostTm.active = false;

        // Each selectable car sets its own speed limits and steering sensitivity. A name not
        // listed here leaves the field defaults in place.
        if (GameControl.PlayerCar == "FerrariEnzo") //for first playercar
        {
            GameControl.GetInstance().SetSpeedLimits(120, 260);//set the speed limits for the playercar
            PlayerCar = PlayerCars.FERRARIENZO; //assigning the playercar       
            CenterOfMassValue = 0;
            steerSensitivity = 1.3f;

        }
        else if (GameControl.PlayerCar == "Murcilago")//for second playercar
        {
                GameControl.GetInstance().SetSpeedLimits(150, 280);//set the speed limits for the playercar
                PlayerCar = PlayerCars.MURCILAGO;//assigning the playercar       
                CenterOfMassValue = 0;
            steerSensitivity = 1.7f;

        }
        else if (GameControl.PlayerCar == "RoadStream")//for third playercar
        {
                GameControl.GetInstance().SetSpeedLimits(160, 300);//set the speed limits for the playercar
                PlayerCar = PlayerCars.ROADSTREAM;//assigning the playercar       
                CenterOfMassValue = 0;
            steerSensitivity = 2;

        }

        // The centre of mass is moved 0.2 units along x and set to CenterOfMassValue on y.
        rigidbody.centerOfMass = new Vector3(0.2f , CenterOfMassValue , 0f); // updating the center of masss

        HighwayTrack1 = GameObject.Find("TrackDesert");// track for desert 
        HighwayTrack2 = GameObject.Find("Trackcity");//track for city
        HighwayTrack3 = GameObject.Find("TrackGrass");// track for grassland
        startPosition = (int)transform.position.z;// store the position for the start position
        startPosForCoins = (int)transform.position.z;// store the position for the coins to be collected 
        startPosForNOS = (int)transform.position.z;	//store the position for the NOs to be collected

        GameObject track = GameObject.Find("TrackDesert");//gettting the gameObject from the hierarchy

        bridgePos = track.transform.FindChild("Colliders/RoadCollider").transform.position.x;
        GameControl.GetInstance().isCrashed = false;//assigning the vaue of wether its crashed or not to the game controller
        lowPassValue = Input.acceleration;//calculating the accelaration inputs

        TruckPosRight = GameControl.TruckPosRight;
        TruckPosLeft = GameControl.TruckPosLeft;
        TruckPosCenter = GameControl.TruckPosCenter;
        CarPosRight = GameControl.CarPosRight;
        CarPosLeft = GameControl.CarPosLeft;
        CarPosCenter = GameControl.CarPosCenter;
        TruckPosY = GameControl.TruckPosY;
        CarPosY = GameControl.CarPosY;

        //initializing the cars and trucks and the AI script associated to all of these
        Car1Instances = new Transform[numOfObjects];
        Car2Instances = new Transform[numOfObjects];
        TruckInstances = new Transform[numOfObjects];

        Car1InstanceScripts = new Car1AIScript[numOfObjects];
        Car2InstanceScripts = new Car2AIScript[numOfObjects];
        TruckInstanceScripts = new TruckAIScript[numOfObjects];

        // Every pool is created once with numOfObjects instances and kept inactive. placeVehicles
        // later reuses them instead of instantiating new ones.
        for (int CarTrafficCount = 0; CarTrafficCount < numOfObjects; CarTrafficCount++)
        {
            Car1Instances[CarTrafficCount] = (Transform)Instantiate(Car1Model, Vector3.zero, Quaternion.identity);
            Car2Instances[CarTrafficCount] = (Transform)Instantiate(Car2Model, Vector3.zero, Quaternion.identity);
            TruckInstances[CarTrafficCount] = (Transform)Instantiate(TruckModel, new Vector3(TruckPosRight, TruckPosY, 0), Quaternion.identity);

            Car1InstanceScripts[CarTrafficCount] = (Car1AIScript)Car1Instances[CarTrafficCount].GetComponent("Car1AIScript");
            Car2InstanceScripts[CarTrafficCount] = (Car2AIScript)Car2Instances[CarTrafficCount].GetComponent("Car2AIScript");
            TruckInstanceScripts[CarTrafficCount] = (TruckAIScript)TruckInstances[CarTrafficCount].GetComponent("TruckAIScript");

            Car1Instances[CarTrafficCount].gameObject.SetActive(false);
            Car2Instances[CarTrafficCount].gameObject.SetActive(false);
            TruckInstances[CarTrafficCount].gameObject.SetActive(false);
        }

        CoinsPyramid = GameObject.Find("CoinPyramid").transform;
        NitroBoostTm = GameObject.Find("Nitro").transform;
    }


    //permits the device for a smooth interpretation in computing the velocity that was provided during the accelarometer update
    public Vector3 LowPassFilterAccelerometer()
    {
        // An exponential smoothing step. Each call moves lowPassValue by LowPassFilterFactor
        // (1/300) toward the current reading.
        lowPassValue = Vector3.Lerp(lowPassValue, Input.acceleration, LowPassFilterFactor);
        return lowPassValue;
    }
    /// <summary>
    /// Blends target and buffer by factor: factor 1 returns the target, factor 0 returns the
    /// buffer. The buffer is a value parameter, so the update on the last line does not reach the
    /// caller.
    /// </summary>
    public Vector3 lowPassFilter(Vector3 targetValue, Vector3 intermediateValueBuf, float factor, bool init)
    {
        Vector3 filterValue = new Vector3();

        if (init)
            intermediateValueBuf = targetValue;

        filterValue.x = targetValue.x * factor + intermediateValueBuf.x * (1.0f - factor);
        filterValue.y = targetValue.y * factor + intermediateValueBuf.y * (1.0f - factor);
        filterValue.z = targetValue.z * factor + intermediateValueBuf.z * (1.0f - factor);

        intermediateValueBuf = filterValue;
        return filterValue;
    }



    // Update is called once per frame
    public void Update()
    {

        Sensors();//updates the sensors of the device


        // While crashed, drive torque is zeroed and heavy rear braking is applied. The torque code
        // below then leaves the wheels undriven.
        if (GameControl.GetInstance().isCrashed)//give the input for no torque and applying the brake
        {
            FrontRightWheel.motorTorque = 0;
            FrontLeftWheel.motorTorque = 0;
            BackRightWheel.brakeTorque = 8000;
            BackLeftWheel.brakeTorque = 8000;
        }
        // Engine RPM is the mean front wheel rpm times the current gear ratio. GearRatio must hold
        // at least CurrentGear + 1 entries, or this index throws.
        EngineRPM = ((FrontLeftWheel.rpm + FrontRightWheel.rpm) / 2) * GearRatio[CurrentGear];//update the engine rpm
        ShiftGears();//calling the model's shift gears

        // Pitch is 1 at standstill and rises with RPM relative to MaxEngineRPM. The following
        // check caps it at 2.
        audio.pitch = Mathf.Abs(EngineRPM / MaxEngineRPM) + 1f;//setting the audio sounds and the sounds for the cars functionalities when its on the pitch form
        if (audio.pitch <= 2)
        {
            //do nothing
        }
        else
            audio.pitch = 2f;

        CurrentSpeed = (int)rigidbody.velocity.magnitude;//storing the speed of the playerCar

        BrakePedal.pixelInset = new Rect(Screen.width * .04f, Screen.height * .33f, Screen.width * .1f, Screen.width * .1f);//position for the brake pedal
        if (HitCar == true)
			HitCarText.pixelInset = new Rect (Screen.width * .35f, Screen.height * .5f, Screen.width * .4f, Screen.width * .2f);



        // Both branches ease input toward 1, so the car always accelerates. The W key only lowers
        // topSpeed to 260 and tilts the body.
        if (Input.GetKey(KeyCode.W))// to move the playercar in forward direction with accelaration button
        {
            input = Mathf.Lerp(input, 1, Time.deltaTime * 15);
            topSpeed = 260;
            carBody.rotation = Quaternion.Euler(-3, 0, 0);
        }
        else
        {
            input = Mathf.Lerp(input, 1, Time.deltaTime * 15);
            topSpeed = 300;

        }
        //for Mobile devices

        for (int i = 0; i < Input.touchCount; i++)//loop for the entire touch commands which have been affected on screen
        {
            //if on touch command is gave on the GUI screen then execute the following commands
            if (Input.GetTouch(i).phase != TouchPhase.Ended)//for accelaration feature
            {
                if (RacePedal.HitTest(Input.GetTouch(i).position))
                {
                    input = Mathf.Lerp(input, 1, Time.deltaTime * 15);//starting the car by lerping the value through the game time

                    Gased = true;
                    if (GameControl.PlayerCar == "FerrariEnzo")
                        topSpeed = 300;
                    else if (GameControl.PlayerCar == "Murcilago")
                        topSpeed = 280;
                    else if (GameControl.PlayerCar == "RoadStream")
                        topSpeed = 300;
                    // Pressing the gas pedal lowers torque to 800. Only the boost check further
                    // down restores 1000.
                    EngineTorque = 800;
                }
            }

            if (Input.GetTouch(i).phase == TouchPhase.Ended)
            {
                if (RacePedal.HitTest(Input.GetTouch(i).position))
                {

                    input = Mathf.Lerp(input, 1, Time.deltaTime * 15);
                    Gased = false;
                    topSpeed = 300;
                }
            }

            // The brake holds 1000 rear brake torque while touched and releases it to 0 when the
            // touch ends over the pedal.
            if (Input.GetTouch(i).phase != TouchPhase.Ended)//for brake feature
            {
                if (BrakePedal.HitTest(Input.GetTouch(i).position))
                {
                    BackRightWheel.brakeTorque = 1000;
                    BackLeftWheel.brakeTorque = 1000;
                }
            }

            if (Input.GetTouch(i).phase == TouchPhase.Ended)
            {
                if (BrakePedal.HitTest(Input.GetTouch(i).position))
                {
                    BackRightWheel.brakeTorque = 0;
                    BackLeftWheel.brakeTorque = 0;
                }
            }

        }

        // When speed exactly equals topSpeed, neither branch runs and the torque from the previous
        // frame is kept.
        if (CurrentSpeed < topSpeed && !GameControl.GetInstance().isCrashed)// upadting the speed and the engine torque according to the GUI
        {
            FrontRightWheel.motorTorque = (EngineTorque / GearRatio[CurrentGear]) * input;
            FrontLeftWheel.motorTorque = (EngineTorque / GearRatio[CurrentGear]) * input;	
        }
        else if (CurrentSpeed > topSpeed)
        {
            FrontRightWheel.motorTorque = 0;
            FrontLeftWheel.motorTorque = 0;

        }

        // While boosted, torque is raised back to 1000 after the gas pedal set it to 800.
        if (!(input <= 0) && CurrentSpeed < GameControl.GetInstance().Speed && GameControl.isBoosted)
            EngineTorque = 1000;
        SteerCar();//steer the car
        SetTracks();//for setting the highway tracks

        disForCars = (int)(transform.position.z - startPosition);// to distance betweeen the starting point and the point of the playercar while it moves
        float checkDistance;
        checkDistance = 250;
        float divSpeed = 5f / 24; //the ratio goes to the Z Values. 
        // Worked example for the first car-placement check: at CurrentSpeed 80 the term (240 -
        // (320 - 80)) is 0, so checkDistance stays 250. At 200 it is 120 * 5/24 = 25, giving 225.
        // At 320 it is 240 * 5/24 = 50, giving 200. A faster car therefore triggers placement
        // after a shorter stretch of road.
        checkDistance -= ((240 - (320 - CurrentSpeed)) * divSpeed);//distance check for the minimum distance in the cars
        if (disForCars > checkDistance)
        {
            // The counter is reset here and startPosition is moved to the current z below.
            // Together these make the next check measure from this point, so only one placement
            // happens per stretch.
            disForCars = 0;


            float timeToTravel;
            timeToTravel = 800;

            IncreaseInGap = timeToTravel / 240;
            GapBetweenCars = 350;
            // The gap ahead of the car grows with speed. IncreaseInGap is 800/240 ≈ 3.33. At speed
            // 80 the gap is 350. At 200 it is 350 + 120 * 3.33 = 750. At 320 it is 350 + 800 =
            // 1150. Below speed 80 the term goes negative, so the gap drops under 350.
            GapBetweenCars = (int)(GapBetweenCars + (240 - (320 - CurrentSpeed)) * IncreaseInGap);

            StartCoroutine("placeVehicles");//calls the coroutine for placing the traffic cars

            startPosition = (int)transform.position.z;
        }
        PrevSpeed = CurrentSpeed;




        // A new random threshold is drawn on every frame. The effective spacing is therefore near
        // the low end of the range, about 500 for coins and 650 for nitro.
        int RandomCoinDistance = UnityEngine.Random.Range(500, 650);
        if ((transform.position.z - startPosForCoins) > RandomCoinDistance)// to place coins according to the distance between the caars
        {
            startPosForCoins = (int)transform.position.z;
            // placeCoins and placeNOS return void, not IEnumerator, but they are started through
            // StartCoroutine by name and receive the position as the argument.
            StartCoroutine("placeCoins", transform.position);//place thr coins with the help of coroutine function
        }

        int RandomNOSDistance = UnityEngine.Random.Range(650, 700);
        if ((transform.position.z - startPosForNOS) > RandomNOSDistance)//to place the NOS booster on the race track between the cars according to the distance
        {
            startPosForNOS = (int)transform.position.z; //checks the distance to instantiate NOS
            StartCoroutine("placeNOS", transform.position);
        }
        // Score is added every frame while moving: 1 normally, 21 while boosted. The NOS effect
        // object is shown only during a boost.
        if (CurrentSpeed > 1 && !GameControl.isBoosted && !GameControl.GetInstance().isCrashed)//checking for speed limits and crash conditions here for the score
        {
            GameControl.GetInstance().AddScore(1);
			NosBoostTm.active = false;
        }
        else if (CurrentSpeed > 1 && GameControl.isBoosted && !GameControl.GetInstance().isCrashed)//if boosted increase the score by 21
        {
            GameControl.GetInstance().AddScore(21);//set the score
			NosBoostTm.active = true;
        }
        // The boost lasts 2 seconds from the first frame on which NosCollected is seen. After that
        // the flags are cleared so that the next pickup starts a new timer.
        if (GameControl.NosCollected)// if NOS is collected test set the boost time
        {
            if (!NosTimeNoted)
            {
                NosCollectionTime = Time.time;
                NosTimeNoted = true;
            }
            if ((Time.time - NosCollectionTime) < 2f) 
            {
                GameControl.isBoosted = true;
            }
            else
            {
                NosTimeNoted = false;
                GameControl.NosCollected = false;
                GameControl.isBoosted = false;
            }
        }
    }

    public void OnCollisionEnter(Collision collision)//called whenever the collider hits another object
    {
        foreach (ContactPoint contact in collision.contacts)
        {
            // Only the colliders named Collider1 or Collider2 cause a crash. Hitting a side
            // collider only freezes vertical position. That assignment replaces any constraints
            // set before.
            if (contact.otherCollider.name.Equals("Collider1") || contact.otherCollider.name.Equals("Collider2"))
            {//if the other collider colliding with the currrent collider is Collider1 or Collider 2
                if (!GameControl.GetInstance().isCrashed)
                    crashCar();//calls the crashCar function which has the crash sound
                GameControl.GetInstance().isCrashed = true;
            }
            else if (contact.otherCollider.name.Equals("SideCollider2"))
                rigidbody.constraints = RigidbodyConstraints.FreezePositionY;
            else if (contact.otherCollider.name.Equals("SideCollider1"))
                rigidbody.constraints = RigidbodyConstraints.FreezePositionY;
        }
    }






    public void crashCar()//function for the crash sound
    {

        audio.clip = au_crashSound;//store the crash sound in the audio clip variable
        audio.PlayOneShot(au_crashSound);//play the sound using the audio
    }
    //co-routine for placing the different traffic cars on the run time and checking the other conditions for the dover and highway's tracks of the endless repeat car game
    public IEnumerator placeVehicles()
    {
        // Traffic is spawned GapBetweenCars units ahead of the player along z. It uses the gap
        // computed in Update just before this coroutine was started.
        long TrafficVehiclePos = (long)(_transform.position.z + GapBetweenCars);//updating the vector's value for the z value according to the gapBetweenCars variable

        // Random.Range with int arguments excludes the upper bound, so RndCar is 1, 2 or 3. Each
        // value picks one of the three pools.
        int RndCar = UnityEngine.Random.Range(1, 4);//random value generator with value ranging from 1 to 4 (only 1,2and 3 is true theres the max value - 1)
        int RndTrack;
        RndTrack = 0;
        if (RndCar == 1)//for first car
        {
            // The pools are used round-robin. After the index reaches numOfObjects it wraps to 0,
            // and the oldest instance is moved ahead instead of a new one being created. The check
            // sits before the index is used, so it never goes past the array.
            if (car1Count == numOfObjects) // setting the car count to 0
                car1Count = 0;

            // Range(1, 8) yields 1 to 7. Cases 1 to 3 put the vehicle in the centre lane with each
            // direction. Cases 4 and 5 use the left lane, and cases 6 and 7 the right lane.
            RndTrack = UnityEngine.Random.Range(1, 8);//store the random value for the numbers generated for the first car
            switch (RndTrack)
            {
                case 1:
                    Car1Instances[car1Count].transform.position = new Vector3(CarPosCenter, CarPosY, TrafficVehiclePos);//similar or further code for the 1st car
                    Car1InstanceScripts[car1Count].setPosition(CarDirection.Normal, CarPosition.Center);//condition for the direction and position of the car
                    break;
                case 2:
                    Car1Instances[car1Count].transform.position = new Vector3(CarPosCenter, CarPosY, TrafficVehiclePos);//similar or further code for the 1st car
                    Car1InstanceScripts[car1Count].setPosition(CarDirection.Right, CarPosition.Center);//condition for the direction and position of the car
                    break;
                case 3:
                    Car1Instances[car1Count].transform.position = new Vector3(CarPosCenter, CarPosY, TrafficVehiclePos);//similar or further code for the 1st car
                    Car1InstanceScripts[car1Count].setPosition(CarDirection.Left, CarPosition.Center);//condition for the direction and position of the car
                    break;

                case 4:
                    Car1Instances[car1Count].transform.position = new Vector3(CarPosLeft, CarPosY, TrafficVehiclePos);////similar or further code for the 1st car
                    Car1InstanceScripts[car1Count].setPosition(CarDirection.Right, CarPosition.Left);//condition for the direction and position of the car
                    break;
                case 5:
                    Car1Instances[car1Count].transform.position = new Vector3(CarPosLeft, CarPosY, TrafficVehiclePos);////similar or further code for the 1st car
                    Car1InstanceScripts[car1Count].setPosition(CarDirection.Normal, CarPosition.Left);//condition for the direction and position of the car
                    break;
                case 6:
                    Car1Instances[car1Count].transform.position = new Vector3(CarPosRight, CarPosY, TrafficVehiclePos);////similar or further code for the 1st car
                    Car1InstanceScripts[car1Count].setPosition(CarDirection.Left, CarPosition.Right);//condition for the direction and position of the car
                    break;
                case 7:
                    Car1Instances[car1Count].transform.position = new Vector3(CarPosRight, CarPosY, TrafficVehiclePos);////similar or further code for the 1st car
                    Car1InstanceScripts[car1Count].setPosition(CarDirection.Normal, CarPosition.Right);//condition for the direction and position of the car
                    break;

            }

            car1Count++;//incrementing the car 1 count


        }
        else if (RndCar == 2)//for the second car
        {
            if (truckCount == numOfObjects) // setting the truck count to 0
                truckCount = 0;

            RndTrack = UnityEngine.Random.Range(1, 8); //store the random value for the numbers generated for the second car
            switch (RndTrack)
            {
                case 1:
                    // Trucks use the truck lane x values but CarPosY for height, not TruckPosY.
                    TruckInstances[truckCount].transform.position = new Vector3(TruckPosCenter, CarPosY, TrafficVehiclePos);////similar or further code for the 2nd car
                    TruckInstanceScripts[truckCount].setPosition(CarDirection.Normal, CarPosition.Center);//condition for the direction and position of the car
                    break;
                case 2:
                    TruckInstances[truckCount].transform.position = new Vector3(TruckPosCenter, CarPosY, TrafficVehiclePos);////similar or further code for the 2nd car
                    TruckInstanceScripts[truckCount].setPosition(CarDirection.Right, CarPosition.Center);//condition for the direction and position of the car
                    break;
                case 3:
                    TruckInstances[truckCount].transform.position = new Vector3(TruckPosCenter, CarPosY, TrafficVehiclePos);////similar or further code for the 2nd car
                    TruckInstanceScripts[truckCount].setPosition(CarDirection.Left, CarPosition.Center);//condition for the direction and position of the car
                    break;

                case 4:
                    TruckInstances[truckCount].transform.position = new Vector3(TruckPosLeft, CarPosY, TrafficVehiclePos);////similar or further code for the 2nd car
                    TruckInstanceScripts[truckCount].setPosition(CarDirection.Right, CarPosition.Left);//condition for the direction and position of the car
                    break;
                case 5:
                    TruckInstances[truckCount].transform.position = new Vector3(TruckPosLeft, CarPosY, TrafficVehiclePos);////similar or further code for the 2nd car
                    TruckInstanceScripts[truckCount].setPosition(CarDirection.Normal, CarPosition.Left);//condition for the direction and position of the car
                    break;
                case 6:
                    TruckInstances[truckCount].transform.position = new Vector3(TruckPosRight, CarPosY, TrafficVehiclePos);////similar or further code for the 2nd car
                    TruckInstanceScripts[truckCount].setPosition(CarDirection.Left, CarPosition.Right);//condition for the direction and position of the car
                    break;
                case 7:
                    TruckInstances[truckCount].transform.position = new Vector3(TruckPosRight, CarPosY, TrafficVehiclePos);////similar or further code for the 2nd car
                    TruckInstanceScripts[truckCount].setPosition(CarDirection.Normal, CarPosition.Right);//condition for the direction and position of the car
                    break;
            }
            truckCount++;// incrementing the truck count
        }
        else if (RndCar == 3)//third car conditions checking
        {
            if (car2Count == numOfObjects) // setting the car count to 0
                car2Count = 0;
            RndTrack = UnityEngine.Random.Range(1, 8);//store the random value for the cars generated for the 3rd car
            switch (RndTrack)
            {
                case 1:
                    // Car2 instances are placed at the negated CarPosY height, unlike the other
                    // pools.
                    Car2Instances[car2Count].transform.position = new Vector3(CarPosCenter, -1 * CarPosY, TrafficVehiclePos);//similar or further code for the 3rd car
                    Car2InstanceScripts[car2Count].setPosition(CarDirection.Normal, CarPosition.Center);//condition for the direction and position of the car
                    break;
                case 2:
                    Car2Instances[car2Count].transform.position = new Vector3(CarPosCenter, -1 * CarPosY, TrafficVehiclePos);//similar or further code for the 3rd car
                    Car2InstanceScripts[car2Count].setPosition(CarDirection.Right, CarPosition.Center);//condition for the direction and position of the car
                    break;
                case 3:
                    Car2Instances[car2Count].transform.position = new Vector3(CarPosCenter, -1 * CarPosY, TrafficVehiclePos);//similar or further code for the 3rd car
                    Car2InstanceScripts[car2Count].setPosition(CarDirection.Left, CarPosition.Center);//condition for the direction and position of the car
                    break;

                case 4:
                    Car2Instances[car2Count].transform.position = new Vector3(CarPosLeft, -1 * CarPosY, TrafficVehiclePos);//similar or further code for the 3rd car
                    Car2InstanceScripts[car2Count].setPosition(CarDirection.Right, CarPosition.Left);//condition for the direction and position of the car
                    break;
                case 5:
                    Car2Instances[car2Count].transform.position = new Vector3(CarPosLeft, -1 * CarPosY, TrafficVehiclePos);//similar or further code for the 3rd car
                    Car2InstanceScripts[car2Count].setPosition(CarDirection.Normal, CarPosition.Left);//condition for the direction and position of the car
                    break;
                case 6:
                    Car2Instances[car2Count].transform.position = new Vector3(CarPosRight, -1 * CarPosY, TrafficVehiclePos);//similar or further code for the 3rd car
                    Car2InstanceScripts[car2Count].setPosition(CarDirection.Left, CarPosition.Right);//condition for the direction and position of the car
                    break;
                case 7:
                    Car2Instances[car2Count].transform.position = new Vector3(CarPosRight, -1 * CarPosY, TrafficVehiclePos);//similar or further code for the 3rd car
                    Car2InstanceScripts[car2Count].setPosition(CarDirection.Normal, CarPosition.Right);//condition for the direction and position of the car
                    break;
            }
            car2Count++;//incrementing the car 2 count
        }
        yield return null;//end of the coroutine

    }

    public void SetTracks() // function for setting the tracks which will help for the highway game to be never ending
    {
        //converting the positions to integers
        long currentRacePosition;
        long trackPos1, trackPos2, trackPos3;

        // Positions are truncated to whole units before comparing. The 50-unit window is wide
        // enough that a frame step should not skip over it at normal speeds.
        currentRacePosition = (int)transform.position.z;//updating the position for the current position of the car
        trackPos1 = (int)HighwayTrack1.transform.position.z;//updating the position for the position of the track1
        trackPos2 = (int)HighwayTrack2.transform.position.z;//updating the position for the position of the track2
        trackPos3 = (int)HighwayTrack3.transform.position.z;//updating the position for the position of the track3
        //After a certain time, we will change place the tracks to the next one. First we will place track3 adjacent to track 1, so that the track1 will not be in camera view.  
        //Then we don't need the track1 player, we will place track2 in the position of track 1 and so on.
        if (!Track1Placed && currentRacePosition >= (trackPos1 + 100) && currentRacePosition <= (trackPos1 + 150))//check for track 1
        {
            Track1Placed = true;
            Track2Placed = false;
            Track3Placed = false;
            HighwayTrack3.transform.position = HighwayTrack1.transform.position;//updating the positions for the track3 which will be set for track 1's position
            // 2556 is the z offset used to put the recycled section directly after the one it is
            // copied from. The other two branches use the same offset, so all sections must share
            // this length.
            Vector3 trackPosition = HighwayTrack3.transform.position;
            trackPosition.z += 2556;
            HighwayTrack3.transform.position = trackPosition;
        }
        else if (!Track2Placed && currentRacePosition >= (trackPos2 + 100) && currentRacePosition <= (trackPos2 + 150))//check for track 2
        {
            Track1Placed = false;
            Track2Placed = true;
            Track3Placed = false;
            HighwayTrack1.transform.position = HighwayTrack2.transform.position;//updating the positions for the track1 which will be set for track 2's position
            Vector3 trackPosition = HighwayTrack1.transform.position;
            trackPosition.z += 2556;
            HighwayTrack1.transform.position = trackPosition;
        }
        else if (!Track3Placed && currentRacePosition >= (trackPos3 + 100) && currentRacePosition <= (trackPos3 + 150))//check for track 3
        {
            Track1Placed = false;
            Track2Placed = false;
            Track3Placed = true;
            HighwayTrack2.transform.position = HighwayTrack3.transform.position;//updating the positions for the truck3 which will be set for track 1's position

            Vector3 trackPosition = HighwayTrack2.transform.position;
            trackPosition.z += 2556;
            HighwayTrack2.transform.position = trackPosition;
        }
    }
    //placing the coins in the following functions for multiple number of times
    public void placeCoins(Vector3 Position) // function for the boosts which will be generated
    {
        int distanceCoins = UnityEngine.Random.Range(300, 400);
        int RandomTrack = UnityEngine.Random.Range(1, 4);
        switch (RandomTrack)
        {
            case 1:
                // These three x values are the coin and nitro lanes. They are literals here,
                // separate from the lane values read from GameControl.
                CoinsPyramid.position = new Vector3(-42.75893f, coinsYPos, Position.z + distanceCoins);
                break;

            case 2:
                CoinsPyramid.position = new Vector3(-57.45959f, coinsYPos, Position.z + distanceCoins);
                break;
            case 3:
                CoinsPyramid.position = new Vector3(-72.72135f, coinsYPos, Position.z + distanceCoins);
                break;
        }
        // The object named "Pyramid" is moved to match CoinsPyramid. CoinCollisionDetection is
        // then reset so the coins can be collected again.
        GameObject.Find("Pyramid").transform.position = CoinsPyramid.position;
        CoinCollisionDetection.Reset();


    }
    //placing the nitros once for every call to place coins function
    public void placeNOS(Vector3 Position)
    {
        int distanceNOS = UnityEngine.Random.Range(400, 450);
        int NOSTrack = UnityEngine.Random.Range(1, 4);
        switch (NOSTrack)
        {
            case 1:
                NitroBoostTm.position = new Vector3(-42.75893f, coinsYPos, Position.z + distanceNOS);
                break;

            case 2:
                NitroBoostTm.position = new Vector3(-57.45959f, coinsYPos, Position.z + distanceNOS);
                break;
            case 3:
                NitroBoostTm.position = new Vector3(-72.72135f, coinsYPos, Position.z + distanceNOS);
                break;
        }
        // Resets the nitro pickup so the moved booster can be collected again.
        NitroBoost.Reset();

    }
    //MovingCar function for the game 
    public void SteerCar()
    {

        // With no horizontal input, the steer angles are reset to zero.
        if (Input.GetAxis("Horizontal") < 0 || Input.GetAxis("Horizontal") > 0 || Input.acceleration.x < 0 || Input.acceleration.x > 0)
        {
            // Tilt and keys both move the car, each with its own scale: tilt times 150 and keys
            // times 50, per second. The car is moved by setting its transform x directly, not by
            // steering the wheels.
            float MovementPower = transform.position.x + Input.acceleration.x * Time.deltaTime * 150;
            Vector3 moveCar = transform.position;
            moveCar.x = MovementPower;
            transform.position = moveCar;

            float MovementPower2 = transform.position.x + Input.GetAxis("Horizontal") * Time.deltaTime * 50;
            Vector3 moveCar2 = transform.position;
            moveCar2.x = MovementPower2;
            transform.position = moveCar2;
        }



        else
        {
            FrontRightWheel.steerAngle = 0;
            FrontLeftWheel.steerAngle = 0;

        }


        // Motor torque is cut to 30% on every frame after Update has set it. The torque that
        // actually reaches the wheels is therefore 0.3 times the computed value.
        FrontRightWheel.motorTorque = FrontRightWheel.motorTorque * 0.3f;
        FrontLeftWheel.motorTorque = FrontLeftWheel.motorTorque * 0.3f;

    }




    public void ShiftGears()
    {
        int AppropriateGear;

        // When shifting up, the first gear from the lowest that keeps wheel rpm times ratio under
        // MaxEngineRPM is chosen. If no gear fits, the current gear is kept.
        if (EngineRPM >= MaxEngineRPM)
        {
            AppropriateGear = CurrentGear;
            for (int i = 0; i < GearRatio.Length; i++)
            {
                if (FrontLeftWheel.rpm * GearRatio[i] < MaxEngineRPM)
                {
                    AppropriateGear = i;
                    break;
                }
            }
            CurrentGear = AppropriateGear;
        }
        // When shifting down, the search runs from the highest gear for one that keeps rpm above
        // MinEngineRPM. Both checks run in the same call, so the down-shift can override an
        // up-shift made just before.
        if (EngineRPM <= MinEngineRPM)
        {
            AppropriateGear = CurrentGear;
            for (int j = GearRatio.Length - 1; j >= 0; j--)
            {
                if (FrontLeftWheel.rpm * GearRatio[j] > MinEngineRPM)
                {
                    AppropriateGear = j;
                    break;
                }
            }
            CurrentGear = AppropriateGear;
        }
    }
    //check for the sensors
    public void Sensors()
    {
        Vector3 sideSensor = new Vector3();
        RaycastHit sideSensorHit = new RaycastHit();
        sideSensor = transform.position;
        sideSensor.y = sideSensor.y + 3;
        //for the sensor on the right
        if (Physics.Raycast(sideSensor, transform.right, out sideSensorHit, sideWaysensorlength))
        {
            if (sideSensorHit.transform.name != "SideCollider1" && sideSensorHit.transform.name != "SideCollider2" && sideSensorHit.transform.name!="Model_Cars_Passied 1(Clone)")
            {//if the sensor emit from the right hits anywhere but not mentioned objects then score has been added
                ((Text)canvasScore.GetComponent(typeof(Text))).text = "+Score 300";
                AddScore();

                Debug.DrawLine(sideSensor, sideSensorHit.point, Color.blue);
            }
        }
        if (Physics.Raycast(sideSensor, -transform.right, out sideSensorHit, sideWaysensorlength))
        {
            if (sideSensorHit.transform.name != "SideCollider1" && sideSensorHit.transform.name != "SideCollider2" && sideSensorHit.transform.name!="Model_Cars_Passied 1(Clone)")
            {//if the sensor emit from the left hits anywhere but not mentioned objects then score has been added
                ((Text)canvasScore.GetComponent(typeof(Text))).text = "+Score 300";
                AddScore();
                Debug.DrawLine(sideSensor, sideSensorHit.point, Color.blue);
            }
        }
    }

    public void AddScore()
    {
        // Near-miss score goes straight to the static field, not through AddScore on GameControl.
        GameControl.score += 10;//adding score
    }

    //function to empty the display of the score at multiple intervals of time
    public void EmptyText()
    {
        ((Text)canvasScore.GetComponent(typeof(Text))).text = string.Empty;
    }
	public void HitEmptyText()
	{
		hitCar2.SetActive(false);
	}
	public void Main()
    {
    }
    #region accelarometer
    private float AccelerometerUpdateInterval = 1.0f / 60.0f;
    private float LowPassKernelWidthInSeconds = 5.0f;
    private float LowPassFilterFactor = (1.0f / 60.0f) / 5.0f;
    private Vector3 lowPassValue = Vector3.zero;
    public float lowPassFactor = 0.8f;
    public bool init = true;
	#endregion
}
