/*
 * Plays the race levels through UnityPlayer commands and checks driving, traffic, pickups,
 * scoring, the HUD, crashes, pausing and the camera by reading scene objects, GameControl statics,
 * GUI draws and the output log. Each test loads a level, steps frames, moves objects by hand to
 * set up a case, then asserts on the state that follows. Traffic cases wait for the first traffic
 * car with FirstTraffic and place it relative to the player with Beside.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class RaceTests : Play
{
	[Fact]
	public void OnlyTheChosenCarStaysActiveWithItsSpeedLimits()
	{
		Run("load Standard Murcilago", "frames 1");
		// Find gives null for the unchosen car and for RoadStream, so only the Murcilago is left
		// in play.
		Assert.Null(GameObject.Find("FerrariEnzo"));
		Assert.Null(GameObject.Find("RoadStream"));
		Assert.NotNull(GameObject.Find("Murcilago"));
		Assert.Equal(150, GameControl.GetInstance().NormalSpeed);
		Assert.Equal(280, GameControl.GetInstance().TopSpeed);
	}

	[Fact]
	public void CarSpeedsUpToNormalSpeedShiftingGearsAndSteersSideways()
	{
		Run("load Standard", "frames 240");
		// After 240 frames the speed truncates to 120, and the engine pitch is above 1 once a gear
		// above 0 is in.
		Assert.Equal(120, (int)Car.GetComponent<Rigidbody>().velocity.magnitude);
		Assert.True(Driver.CurrentGear > 0);
		Assert.True(Car.GetComponent<AudioSource>().pitch > 1);
		Run("key W down", "frames 1");
		// Holding W tilts the body 3 degrees forward, which eulerAngles reports wrapped into 0 to
		// 360 as 357.
		Assert.Equal(357, Driver.carBody.eulerAngles.x, 1);
		float x = Car.transform.position.x;
		Run("axis Horizontal 1", "frames 30");
		// Thirty frames at full right axis move the car 25 units; thirty more with a tilt of -0.1
		// bring it back 7.5, to x + 17.5.
		Assert.Equal(x + 25, Car.transform.position.x, 1);
		Run("axis Horizontal 0", "tilt -0.1", "frames 30");
		Assert.Equal(x + 17.5f, Car.transform.position.x, 1);
	}

	[Fact]
	public void GasAndBrakePedalsAnswerTouches()
	{
		Run("load Standard", "frames 120", "touch 1150 600");
		// A touch at 1150 600 lands on the gas pedal and a touch at 100 400 on the brake;
		// releasing the brake sets the brake torque back to 0.
		Assert.Equal(800, Driver.EngineTorque);
		Run("release", "touch 100 400");
		Assert.Equal(1000, Driver.BackLeftWheel.brakeTorque);
		float speed = Car.GetComponent<Rigidbody>().velocity.magnitude;
		Run("frames 10");
		Assert.True(Car.GetComponent<Rigidbody>().velocity.magnitude < speed);
		Run("release");
		Assert.Equal(0, Driver.BackLeftWheel.brakeTorque);
	}

	[Fact]
	public void TrafficIsPlacedAheadAndDrivesForwardInStandardBackwardInSurvival()
	{
		// Per frame the traffic car's z grows by 58/60 (about 0.97) in Standard and shrinks by
		// 20/60 (about 0.33) in Survival.
		foreach (var (level, step) in new[] { ("Standard", 58 / 60f), ("Survival", -20 / 60f) })
		{
			Run("load " + level);
			Car2AIScript traffic = FirstTraffic();
			Assert.True(traffic.transform.position.z > Car.transform.position.z + 200);
			float z = traffic.transform.position.z;
			Run("frames 1");
			Assert.Equal(step, traffic.transform.position.z - z, 1);
		}
	}

	[Fact]
	public void LaneChangeBlinksTheTurningSideAndEndsAtTheTargetLane()
	{
		// The way is +1 in Standard and -1 in Survival, since traffic drives backward there; the
		// car turns toward the lane and blinks that side's indicator.
		foreach (var (level, way, direction, lane, blinking, dark) in new[] { ("Standard", 1, CarDirection.Right, GameControl.TruckPosRight, "IndicatorRight", "IndicatorLeft"), ("Survival", -1, CarDirection.Left, GameControl.TruckPosLeft, "IndicatorLeft", "IndicatorRight") })
		{
			Run("load " + level);
			Car2AIScript traffic = FirstTraffic();
			float z = Car.transform.position.z + 1000;
			traffic.transform.position = new Vector3(GameControl.TruckPosCenter, GameControl.CarPosY, z);
			traffic.setPosition(direction, CarPosition.Center);
			// A placed car drives straight until it has covered distanceToCover, whichever way it drives.
			Run("frames 30");
			Assert.Equal(0, traffic.transform.eulerAngles.y, 3);
			// Moving the car the full distanceToCover along its driving way starts the lane
			// change.
			traffic.transform.position = new Vector3(GameControl.TruckPosCenter, GameControl.CarPosY, z + way * GameControl.distanceToCover);
			bool blinked = false;
			// Over 40 frames the turning side's indicator must be lit on at least one frame, and
			// the other side's must stay dark on every frame.
			for (int i = 0; i < 40; i++)
			{
				Run("frames 1");
				blinked |= traffic.transform.Find(blinking).renderer.enabled;
				Assert.False(traffic.transform.Find(dark).renderer.enabled);
			}
			Assert.True(blinked);
			Assert.NotEqual(0, traffic.transform.eulerAngles.y);
			// Once the car sits on the target lane's x, its turn ends: within 30 frames the yaw is
			// back to 0 and x stays on the lane.
			traffic.transform.position = new Vector3(lane, GameControl.CarPosY, traffic.transform.position.z);
			Run("frames 30");
			Assert.Equal(0, traffic.transform.eulerAngles.y, 3);
			Assert.Equal(lane, traffic.transform.position.x, 1);
		}
	}

	[Fact]
	public void TrafficIsRecycledOnceThePlayerIsDestroyAfterDistancePastIt()
	{
		Run("load Standard");
		Car2AIScript traffic = FirstTraffic();
		// A car 10 short of destroyAfterDistance behind the player stays active; 1 past it, the
		// car is deactivated.
		Beside(traffic, 0, -(GameControl.destroyAfterDistance - 10));
		Run("frames 1");
		Assert.True(traffic.gameObject.activeSelf);
		Beside(traffic, 0, -(GameControl.destroyAfterDistance + 1));
		Run("frames 1");
		Assert.False(traffic.gameObject.activeSelf);
	}

	[Fact]
	public void PlaceVehiclesReusesEachPoolRoundRobin()
	{
		Run("load Standard", "frames 1");
		// After 100 placements there are still only 30 traffic cars of three script types, so
		// placing reuses the pooled cars rather than making new ones.
		for (int i = 0; i < 100; i++) Driver.StartCoroutine(Driver.placeVehicles());
		Assert.Equal(30, Traffic.Length);
		Assert.Equal(3, Traffic.Select(t => t.GetType()).Distinct().Count());
	}

	[Fact]
	public void EndlessRoadMovesTheSectionBehindAheadInTurn()
	{
		Run("load Standard", "frames 1");
		foreach (var (at, section, to) in new[] { (5200, "TrackDesert", 0), (5230, "TrackDesert", 7668), (7790, "TrackGrass", 10224), (10350, "Trackcity", 12780) })
		{
			Car.transform.position = new Vector3(Car.transform.position.x, Car.transform.position.y, at);
			Run("frames 1");
			Assert.Equal(to, GameObject.Find(section).transform.position.z);
		}
	}

	[Fact]
	public void CoinsRunIntoAreCountedAndComeBackAtTheNextPlacement()
	{
		Run("load Standard", "frames 60");
		// The coin pyramid is set 20 units ahead on the car's line, and 60 frames of driving
		// through it count 4 coins.
		GameObject.Find("Pyramid").transform.position = new Vector3(Car.transform.position.x, 0.2726088f, Car.transform.position.z + 20);
		Run("frames 60");
		Assert.Equal(4, GameControl.coins);
		Assert.Contains(GUI.draws, d => d.kind == "label" && d.text == "4");
		// Placing coins again brings back all 6 coins and sets Pyramid to CoinPyramid's z.
		Driver.placeCoins(Car.transform.position);
		Assert.Equal(6, Engine.Objects.Count(g => g.name == "Coin"));
		Assert.Equal(GameObject.Find("CoinPyramid").transform.position.z, GameObject.Find("Pyramid").transform.position.z);
	}

	[Fact]
	public void NitroBoostsForTwoSecondsThenEnds()
	{
		Run("load Standard", "frames 60");
		// Nitro 3 units ahead is picked up within 2 frames, setting Speed to 260 and showing the
		// NosBoost child.
		GameObject.Find("Nitro").transform.position = Car.transform.position + new Vector3(0, 0, 3);
		Run("frames 2");
		Assert.True(GameControl.isBoosted);
		Assert.Equal(260, GameControl.GetInstance().Speed);
		Assert.NotNull(GameObject.Find(GameControl.PlayerCar + "/NosBoost"));
		int score = GameControl.score;
		Run("frames 100");
		// While boosted, each of the 100 frames adds 21 points, 2100 in all.
		Assert.Equal(score + 100 * 21, GameControl.score);
		Assert.True(Car.GetComponent<Rigidbody>().velocity.magnitude > 120);
		Run("frames 30");
		Assert.False(GameControl.isBoosted);
		Assert.Null(GameObject.Find(GameControl.PlayerCar + "/NosBoost"));
	}

	[Fact]
	public void NitroIsPickedUpWithinItsGapInclusive()
	{
		Run("load Standard", "frames 1");
		Transform nitro = GameObject.Find("Nitro").transform;
		// The nitro is not picked up 5.01 units to the side; at exactly 5 (here with y 0) it is,
		// so the gap check includes its limit.
		nitro.position = Car.transform.position + new Vector3(5.01f, 0, 0);
		Run("frames 1");
		Assert.False(NitroBoost.Collected);
		nitro.position = new Vector3(Car.transform.position.x + 5, 0, Car.transform.position.z);
		Run("frames 1");
		Assert.True(NitroBoost.Collected);
	}

	[Fact]
	public void NearMissAndSideHitsScoreAndEverySecondHitExplodes()
	{
		Run("load Standard");
		Car2AIScript traffic = FirstTraffic();
		// Normal direction keeps the traffic car driving straight, so only the positions set by
		// hand decide near misses and hits.
		traffic.carDirection = CarDirection.Normal;
		int score = GameControl.score;
		// A car 5 units to the side at the same z counts as a near miss: the text shows 300, and
		// score rises by exactly 11 that frame.
		Beside(traffic, 5, 0);
		Run("frames 1");
		Assert.Equal("+Score 300", Text("Canvas/CrossingScore"));
		Assert.Equal(score + 11, GameControl.score);
		// At 2 units to the side it is a side hit worth the shown 1000 and no crash; within the
		// next 100 frames some frame adds exactly 51 points.
		Beside(traffic, 2, 0);
		Run("frames 1");
		Assert.Equal("+Score 1000", Text("Canvas/ExplosionScore"));
		Assert.False(GameControl.GetInstance().isCrashed);
		bool fifty = false;
		for (int i = 0; i < 100; i++)
		{
			score = GameControl.score;
			Run("frames 1");
			fifty |= GameControl.score - score == 51;
		}
		Assert.True(fifty);
		// After the hit the car's body is thrown above CarPosY + 1 yet stays parented to the
		// traffic car, and a first hit makes no explosion.
		Assert.True(traffic.ThisCar.transform.position.y > GameControl.CarPosY + 1);
		Assert.Equal(traffic.ThisCar.transform, traffic.leftPos1.transform.parent);
		Assert.Equal(traffic.transform, traffic.ThisCar.transform.parent);
		Assert.DoesNotContain(Engine.Objects, g => g.name == "Explosion(Clone)");
		// Moving the car away to 10 units and back to 2 counts a second hit, and that one spawns
		// 12 explosion clones.
		Beside(traffic, 10, 0);
		Run("frames 1");
		Beside(traffic, 2, 0);
		Run("frames 100");
		Assert.Equal(12, Engine.Objects.Count(g => g.name == "Explosion(Clone)"));
		Run("frames 240");
		// After 240 more frames both score texts are cleared to empty strings.
		Assert.Equal("", Text("Canvas/ExplosionScore"));
		Assert.Equal("", Text("Canvas/CrossingScore"));
	}

	[Fact]
	public void HudShowsScoreCoinsPauseBoostAndTheSpeedNeedle()
	{
		Run("load Standard", "frames 1");
		// The needle's angle at rest is kept so it can be checked to rise as the car speeds up.
		float still = Drawn("Needle").angle;
		Run("frames 120");
		Assert.Contains(GUI.draws, d => d.kind == "label" && d.text == GameControl.score.ToString());
		Assert.Contains(GUI.draws, d => d.kind == "label" && d.text == "0");
		Assert.NotNull(Drawn("Pause"));
		Assert.NotNull(Drawn("SpeedMeter"));
		Assert.True(Drawn("Needle").angle > still);
		Assert.NotNull(Drawn("Boost"));
		// A touch at 140 580 lands on the boost button and swaps its art for the selected one.
		Run("touch 140 580");
		Assert.NotNull(Drawn("BoostSelected"));
	}

	[Fact]
	public void BoostButtonBoostsOnlyUnderTheTouchAndAnEndedTouchEndsIt()
	{
		// A touch at 640 300 is off the button and does not boost; only a touch on it does, and
		// releasing ends the boost.
		Run("load Standard", "frames 1", "touch 640 300");
		Assert.False(GameControl.isBoosted);
		Run("touch 140 580");
		Assert.True(GameControl.isBoosted);
		Run("release");
		Assert.False(GameControl.isBoosted);
	}

	[Fact]
	public void RearCrashShowsGameOverSavesTheBestAndRestartBanksCoins()
	{
		Run("load Standard");
		Car2AIScript traffic = FirstTraffic();
		GameControl.coins = 3;
		// A car 8 units straight ahead makes a rear crash at once.
		Beside(traffic, 0, 8);
		Run("frames 1");
		Assert.True(GameControl.GetInstance().isCrashed);
		Assert.Contains("sound played: crash", Output.ToString());
		int score = GameControl.score;
		Run("frames 90");
		// Ninety frames after the crash the car has stopped, the game-over frame has slid in to y
		// 0 and the score is saved as the best.
		Assert.Equal(0, (int)Car.GetComponent<Rigidbody>().velocity.magnitude);
		Assert.Equal(0, Drawn("BigFrameBg").rect.y);
		Assert.Contains(GUI.draws, d => d.text == score.ToString());
		Assert.Equal(score, PlayerPrefs.GetInt(GameControl.BEST_SCORE_KEY));
		// Restart at 200 530 banks the 3 coins, resets the score and loads Standard a second time.
		Run("click 200 530");
		Assert.Equal(3, PlayerPrefs.GetInt(GameControl.COINS_KEY));
		Assert.Equal(0, GameControl.score);
		Assert.Equal(2, Output.ToString().Split("level loaded: Standard").Length - 1);
	}

	[Fact]
	public void BestScoreIsKeptUnlessBeatenAndMenuAddsCoinsToTheBank()
	{
		File.WriteAllText(PlayerPrefs.FilePath, "BestScore=100000\nCoins=7\n");
		Run("load Standard");
		Car2AIScript traffic = FirstTraffic();
		GameControl.coins = 2;
		Beside(traffic, 0, 8);
		Run("frames 90");
		// The stored best of 100000 beats this run, so it is kept and shown; Menu at 350 530 adds
		// the 2 run coins to the 7 banked, making 9.
		Assert.Equal(100000, PlayerPrefs.GetInt(GameControl.BEST_SCORE_KEY));
		Assert.Contains(GUI.draws, d => d.text == "100000");
		Run("click 350 530");
		Assert.Equal(9, PlayerPrefs.GetInt(GameControl.COINS_KEY));
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void PauseSlidesInAndStopsTimeResumeSlidesOutAndMenuLeavesThroughLoading()
	{
		// The pause button at 1240 120 sets timeScale to 0; after 40 frames the dialog has slid in
		// to x 128.
		Run("load Standard", "frames 60", "click 1240 120", "frames 40");
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(128, Drawn("PauseDlgBg").rect.x, 1);
		float z = Car.transform.position.z;
		Run("frames 10");
		// While paused the car does not move over 10 frames.
		Assert.Equal(z, Car.transform.position.z);
		// Resume at 400 250 slides the dialog out and brings the time scale and the HUD back;
		// pausing again and choosing 450 340 goes to the menu through the loading screen.
		Run("click 400 250", "frames 40");
		Assert.Equal(1, Time.timeScale);
		Assert.NotNull(Drawn("Score"));
		Assert.Null(Drawn("PauseDlgBg"));
		Run("click 1240 120", "frames 40", "click 450 340");
		Assert.Contains(GUI.draws, d => d.text == "Loading...");
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void CameraFollowsBehindAndAboveTheCar()
	{
		Run("load Standard", "frames 240");
		Vector3 camera = GameObject.Find("Camera").transform.position, car = Car.transform.position;
		// After 240 frames the camera is 5 to 30 units behind the car and more than 3 above it.
		Assert.InRange(car.z - camera.z, 5, 30);
		Assert.True(camera.y > car.y + 3);
	}

	[Fact]
	public void CheckInternetIsFalseOnlyForTheZeroAddress()
	{
		Run("load Standard", "frames 1");
		Assert.Equal(Network.player.ipAddress != "0.0.0.0", GameObject.Find("Controller").GetComponent<GameGUI>().CheckInternet());
	}

	[Fact]
	public void ShiftGearsPicksTheLowestGearUnderMaxAndTheHighestOverMin()
	{
		Run("load Standard", "frames 1");
		// Each tuple is a forced speed, a starting gear and the expected gear: at 100 gear 0
		// shifts up to 2, at 40 gear 5 shifts down to 0, and at 5 gear 3 is kept.
		foreach (var (speed, gear, shifted) in new[] { (100, 0, 2), (40, 5, 0), (5, 3, 3) })
		{
			Car.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, speed);
			Driver.CurrentGear = gear;
			Run("frames 1");
			Assert.Equal(shifted, Driver.CurrentGear);
		}
	}
}
