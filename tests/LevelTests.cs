/*
 * Plays level 3 through the example's own Build and Play, then checks scene state, engine statics
 * and the lines printed during play. Each test captures console output before building, so Count
 * can search what the host printed. Started adds a start-button click and 0.12 seconds, 6 frames,
 * so the start's effects have run. Parking, picking, crashing and the cash counter are driven by
 * the same text commands the example reads from its input.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in's state is static, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test is a fresh run of level 3, built and played by the example's own code.
public class LevelTests {
	StringWriter printed;

	/// <summary>
	/// Output is redirected before Build, because the build's first frame already prints and Count
	/// reads everything captured.
	/// </summary>
	void Start() {
		Console.SetOut(printed = new StringWriter());
		// A static of the game that only a level start resets, and that one test sets.
		TimeController.levelCompl = false;
		Program.Build(3);
	}

	// The level started, and the scripts that its start switches on running.
	void Started() {
		Start();
		Play("click StartButton", "wait 0.12");
	}

	/// <summary>
	/// Counts whole printed lines equal to the text; TrimEnd drops a trailing carriage return, so
	/// the match holds with either line ending.
	/// </summary>
	int Count(string line) => printed.ToString().Split('\n').Count(shown => shown.TrimEnd() == line);

	static void Play(params string[] commands) {
		foreach (string command in commands) Program.Play(command);
	}

	static GameObject Find(string name) => Host.Find(name);

	/// <summary>
	/// Returns the first component of type T, so Get&lt;MonoBehaviour&gt; gives the first script on
	/// the object.
	/// </summary>
	static T Get<T>(string name) where T : Component => Host.Find(name).GetComponent<T>();

	static CameraTarget View() => Get<CameraTarget>("Main Camera");

	/// <summary>
	/// The tests expect the car to be hidden and the stop played out by the end of these three
	/// seconds.
	/// </summary>
	static void Park(string bay) => Play("enter " + bay, "wait 3");

	/// <summary>
	/// After a click the car is expected back within 1.5 seconds, so the next bay can be entered.
	/// </summary>
	static void Pick(string item) => Play("click " + item, "wait 1.5");

	/// <summary>
	/// Driving means a body that isn't kinematic, the controller, rotation and collision scripts on
	/// and the controls shown; parked is the exact opposite in every part.
	/// </summary>
	static void AssertDriving(bool driving) {
		Assert.Equal(!driving, Get<Rigidbody>("Car").isKinematic);
		Assert.Equal(driving, Get<CarController>("Car").enabled);
		Assert.Equal(driving, Get<Rotation>("Car").enabled);
		Assert.Equal(driving, Get<heicalcollision>("Car").enabled);
		Assert.Equal(driving, Find("GameControls").activeSelf);
	}

	[Fact]
	public void TheStartButtonStartsTheLevel() {
		Start();
		Play("click StartButton");
		Assert.False(Find("StartDialog").activeSelf);
		Assert.True(Find("Loading").activeSelf);
		Play("wait 0.1");
		Assert.False(Find("Loading").activeSelf);
		Assert.True(Get<Rotation>("Car").enabled);
		Assert.True(Get<BoxCollider>("Pause").enabled);
		Assert.True(Get<MeshRenderer>("Cash").enabled);
		Assert.True(Get<TimeController>("Main Camera").enabled);
		Assert.True(Find("walker").activeSelf);
		Assert.True(Find("Checklist").activeSelf);
		// The checklist's Start, which sets the cash, runs in the frame after it is shown.
		Play("wait 0.02");
		Assert.Equal(500, PlayerPrefs.GetInt("myCash"));
	}

	[Fact]
	public void TheWalkerEndsAfterThirtySeconds() {
		Started();
		Play("wait 30");
		Assert.Null(Find("walker"));
		Assert.True(Get<Rotation>("Player").enabled);
		Assert.True(Find("WalkerControls").activeSelf);
		Assert.Same(View().shelfView, View().target);
	}

	[Fact]
	public void TheCountdownEndsInTimesUpOnce() {
		Started();
		// The click's frame, Started's 6 frames and these 44 make 50 frames, one second after the
		// click, when the timer is expected to read 129 of 130.
		Play("wait 0.88");
		Assert.Equal("129 / 130", Get<TextMesh>("Timer").text);
		Play("wait 130");
		Assert.True(Find("TimesUpDialog").activeSelf);
		Assert.Equal(0, Time.timeScale);
		// The dialog is hidden by hand and time passes, to show that nothing brings it back:
		// times-up happens once.
		Find("TimesUpDialog").SetActive(false);
		Play("wait 1");
		Assert.False(Find("TimesUpDialog").activeSelf);
	}

	[Fact]
	public void PauseShowsItsDialogAndAnAdAndHoldsTheCountdown() {
		Started();
		Play("click Pause");
		Assert.True(Find("PauseDialog").activeSelf);
		Assert.True(TimeController.isGamePaused);
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(1, Count("ad: an interstitial would show here (Default)"));
		string timer = Get<TextMesh>("Timer").text;
		// With timeScale 0 each frame's deltaTime is 0, so the host clock stands still and the
		// timer text must not change over these 250 frames.
		Play("wait 5");
		Assert.Equal(timer, Get<TextMesh>("Timer").text);
	}

	[Fact]
	public void TheDiggerBringsThePizzaBoy() {
		Started();
		Play("click Digger");
		Assert.False(Find("DiggerIcon").activeSelf);
		Assert.True(Find("PizzaBoy").activeSelf);
		Assert.True(Find("DiggerControls").activeSelf);
		Assert.Same(View().parkingView, View().target);
	}

	[Fact]
	public void TheFixButtonRepairsTheCrane() {
		Started();
		Play("click FixCrane");
		Assert.Equal(1, Count("FixAnim plays its animation"));
		Assert.False(Find("FixCrane").activeSelf);
		Assert.False(Find("Crane").activeSelf);
		Play("wait 1.5");
		Assert.True(Find("Crane").activeSelf);
	}

	[Fact]
	public void TheBackKeyLoadsLevelTwo() {
		Started();
		Play("click Pause", "key Escape");
		// The load is applied at the end of the key's frame, which clears the scene, so the level
		// number is read straight after.
		Assert.Equal(2, Application.loadedLevel);
		Assert.Equal(1, Count("loading level 2"));
		// The pause's frozen time must not carry into the loaded level.
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void EachBayStopsTheCarForAPassenger() {
		Started();
		Play("enter Parking");
		Transform car = Find("Car").transform, bay = Find("ParkingRef").transform;
		Assert.False(Find("Parking").activeSelf);
		AssertDriving(false);
		// The car takes the bay reference's x and z but keeps the height of 1 it was built with.
		Assert.Equal(new Vector3(bay.position.x, 1, bay.position.z), car.position);
		Assert.Equal(bay.rotation, car.rotation);
		Assert.Equal(1, heicalcollision.parkingcounter);
		Assert.Same(View().parkingView, View().target);
		Play("wait 3");
		Assert.Equal(1, Count("Passenger plays left"));
		Assert.False(Find("Car").activeSelf);
		Assert.True(heicalcollision.chk1);
		Pick("SaltSpaghetti");
		Park("Parking2");
		Assert.Equal(2, heicalcollision.parkingcounter);
		Assert.Same(View().shelf2View, View().target);
		Pick("pineapple");
		Park("Parking3");
		Assert.Equal(3, heicalcollision.parkingcounter);
		Assert.Same(View().shelf3View, View().target);
	}

	[Fact]
	public void APickTicksTheItemAndGivesTheCarBack() {
		Started();
		Park("Parking");
		Play("click SaltSpaghetti");
		Assert.True(Find("Check1").activeSelf);
		Assert.Equal(20, PlayerPrefs.GetInt("expns"));
		Assert.Equal("20", Get<TextMesh>("Expense").text);
		Assert.False(heicalcollision.chk1);
		Play("wait 1.5");
		Assert.True(Find("Car").activeSelf);
		AssertDriving(true);
		Assert.Same(View().carView, View().target);
	}

	[Fact]
	public void TheCashCounterEndsTheLevelWithTheBill() {
		Started();
		Park("Parking");
		Pick("SaltSpaghetti");
		Park("Parking2");
		Pick("pineapple");
		Play("enter Parkingcashcounter", "wait 9");
		Assert.True(Find("SuccessDialog").activeSelf);
		// The balance of 500 less the expense of 50 gives the total of 450; SaltSpaghetti alone
		// costs 20 in the pick test, so pineapple adds the other 30.
		Assert.Equal(new[] { "50", "500", "450", "100" },
			new[] { "SummaryExpense", "SummaryBalance", "SummaryTotal", "SummaryBonus" }.Select(text => Get<TextMesh>(text).text));
		Assert.Equal(0, Time.timeScale);
		Assert.Same(View().cashCounterView, View().target);
		Assert.DoesNotContain("has no receiver", printed.ToString());
	}

	[Fact]
	public void TheThirdCrashFailsTheLevel() {
		Started();
		// Each hit hides the highest life left, Life3 then Life2 then Life1, and the vibration
		// count climbs 1, 2, 3 as 4 − life.
		for (int life = 3; life >= 1; life--) {
			Play("hit cone");
			Assert.False(Find("Life" + life).activeSelf);
			Assert.Equal(4 - life, Count("the phone vibrates"));
		}
		Play("wait 10.5");
		Assert.True(Find("FailedDialog").activeSelf);
		Assert.Equal(1, Count("Car sounds fail"));
		Assert.Equal(0, Time.timeScale);
		Assert.Same(View().crashView, View().target);
	}

	[Fact]
	public void TrafficFailsTheLevel() {
		Started();
		Play("enter TrafficCar");
		Assert.False(Get<CharterScript>("TrafficCar").enabled);
		Assert.True(Get<Rigidbody>("Car").isKinematic);
		Play("wait 10.5");
		Assert.True(Find("FailedDialog").activeSelf);
	}

	[Fact]
	public void TheHurdleAndTheRodMove() {
		Start();
		Play("enter HurdleStand", "exit HurdleStand", "enter enter1", "enter enter2");
		Assert.Contains("Hurdle plays hurdles1\nHurdle plays hurdles2\nRod plays its animation\nRod plays rod2\n", printed.ToString());
	}

	[Fact]
	public void TheHummerStopsForThreeSeconds() {
		Start();
		Play("hit Hummer");
		string[] stopped = { "Hummer", "Tyre1", "Tyre2", "Tyre3", "Tyre4" };
		// The first script on the Hummer is its CharterScript and on each tyre its tyrerotate, so
		// these are the components checked.
		Assert.All(stopped, name => Assert.False(Get<MonoBehaviour>(name).enabled));
		Play("wait 3");
		Assert.All(stopped, name => Assert.True(Get<MonoBehaviour>(name).enabled));
	}

	[Fact]
	public void TheArrowPointsToTheNextSpot() {
		Start();
		Transform arrow = Find("Arrow").transform;
		// Quaternion here holds only a facing direction, so equality compares the direction from
		// the arrow to the spot.
		Assert.Equal(Quaternion.LookRotation(Find("Spot1").transform.position - arrow.position), arrow.rotation);
		Play("enter Parking");
		Assert.True(Find("Spot2").activeSelf);
		Assert.Equal(Quaternion.LookRotation(Find("Spot2").transform.position - arrow.position), arrow.rotation);
	}

	[Fact]
	public void TheLevelCompleteFlagEndsTheLevel() {
		Started();
		TimeController.levelCompl = true;
		Play("wait 3.02");
		Assert.True(Find("SuccessDialog").activeSelf);
		Assert.Equal(1, Count("Car sounds complete"));
		Assert.False(Find("GameControls").activeSelf);
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void OnlyTheLevelsItemsAfterAStopAreTicked() {
		Started();
		// Before any stop a click on an item changes nothing, not even the wrong-item notice.
		Play("click SaltSpaghetti");
		Assert.False(Find("Check1").activeSelf);
		Assert.False(Find("WrongItem").activeSelf);
		Park("Parking");
		Play("click tomato");
		Assert.True(Find("WrongItem").activeSelf);
		Assert.True(heicalcollision.chk1);
		Assert.False(Find("Check2").activeSelf);
		Play("wait 1");
		Assert.False(Find("WrongItem").activeSelf);
	}

	[Fact]
	public void GroundMarkersHummerStandAndBayReferencesCostNoLife() {
		Start();
		// Each object is hit in turn, and none of them may cost a life.
		Play("hit Ground", "hit Destination", "hit Hummer", "hit HurdleStand", "hit ParkingRef");
		Assert.Equal(0, Count("the phone vibrates"));
		Assert.True(Find("Life3").activeSelf);
	}

	[Fact]
	public void TheCashCounterEndsTheLevelOnlyOnce() {
		Started();
		// The second enter comes before the first stop has played out, yet the cashier must move
		// only once.
		Play("enter Parkingcashcounter", "enter Parkingcashcounter", "wait 2.4");
		Assert.Equal(1, Count("Cashier plays move"));
	}
}
