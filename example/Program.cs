// The start: it does the engine's part for one level. It builds the level's scene in code, as the
// level's scene would hold it, and plays it from typed commands, one a line (see README.md).
using System;
using System.Globalization;
using UnityEngine;

public static class Program {
	/// <summary>
	/// Seconds of game time per frame, so one second of waiting is 50 frames; Build's first frame
	/// and every played command step the host by this amount.
	/// </summary>
	public const float FrameTime = 0.02f;
	const string Items = "SaltSpaghetti pineapple masalapeanuts goldeneggs tomato dryMilk cookingoil carpofish mixpasta grapes "
		+ "sailbiscuit mangojam whiteegg milkybread applejuice italianspaghetti almond potato strawbery fingerfishfry mustardoil "
		+ "masalaSpaghetti greensauce creamMilk masalapasta banana strawberyjam sanwichbread mangojuice coconutbiscuit orangejam";
	/// <summary>
	/// Count of objects placed since the last Build; Add turns it into an x position, and Build
	/// sets it back to 0 so every run lays the scene out the same way.
	/// </summary>
	static int placed;

	public static void Main(string[] args) {
		// Without an argument the level is 3; an argument that isn't a whole number makes
		// int.Parse throw before anything is built.
		int level = args.Length > 0 ? int.Parse(args[0]) : 3;
		Build(level);
		string line;
		while ((line = Console.ReadLine()) != null) {
			Play(line);
			// The host applies a LoadLevel at the end of a frame by clearing the scene and
			// changing Application.loadedLevel, so a different value here means the built scene is
			// gone and play cannot go on.
			if (Application.loadedLevel != level) {
				Console.WriteLine("The game loads level " + Application.loadedLevel + ", whose scene is not part of this example.");
				return;
			}
		}
	}

	// Each object gets a place of its own, so that no two are under one screen point.
	static GameObject Add(string name, string tag = "Untagged", bool shown = true) {
		GameObject o = new GameObject(name) { tag = tag };
		// Objects sit 2 apart on x, and a raycast only takes objects within 0.5 of the point on x
		// and y, so a click at the fourth object placed, at x = 6, can reach no other.
		o.transform.position = new Vector3(2 * placed++, 0, 0);
		// Build runs this after Host.Reset has turned printing off, so hiding objects here writes
		// nothing; only changes from the first frame on are printed.
		o.SetActive(shown);
		return o;
	}

	static GameObject Solid(string name, string tag = "Untagged") {
		GameObject o = Add(name, tag);
		o.AddComponent<BoxCollider>();
		return o;
	}

	static GameObject Animated(string name, string tag = "Untagged") {
		GameObject o = Add(name, tag);
		o.AddComponent<Animation>();
		return o;
	}

	static TextMesh Text(string name) => Add(name).AddComponent<TextMesh>();

	static GameObject BayReference(string name, float facing) {
		GameObject o = Solid(name, "parkref");
		// Transform is a class and position a field, so this moves the object itself; the x given
		// by Add stays.
		o.transform.position.z = 5;
		// Each reference faces (facing, 0, 1), so the four bays get four directions; the tests
		// expect a parked car to take its bay's rotation.
		o.transform.rotation = Quaternion.LookRotation(new Vector3(facing, 0, 1));
		return o;
	}

	// A fresh run of the level, up to its first frame.
	public static void Build(int level) {
		// Clears objects, coroutines and a pending load and sets time running again, but keeps
		// player preferences, so saved values carry over between runs.
		Host.Reset();
		Application.loadedLevel = level;
		placed = 0;

		GameObject camera = Add("Main Camera", "MainCamera");
		Camera cam = camera.AddComponent<Camera>();
		GameDialogs dialogs = camera.AddComponent<GameDialogs>();
		dialogs.pausedDialog = Add("PauseDialog", shown: false);
		dialogs.timesUpDialog = Add("TimesUpDialog", shown: false);
		dialogs.successDialog = Add("SuccessDialog", shown: false);
		dialogs.failedDialog = Add("FailedDialog", shown: false);

		LevelStart start = camera.AddComponent<LevelStart>();
		start.cam = cam;
		start.MD = Add("StartDialog", shown: false);
		start.LSB = Solid("StartButton");
		start.Loading = Add("Loading", shown: false);
		start.pizzaWalkChar = Add("walker", shown: false);
		start.pizzaWalkChar.AddComponent<pizaboywalk>().gamecontrols = Add("WalkerControls", shown: false);
		// The player's Rotation starts off; the tests expect it on once the walker ends.
		Add("Player", "Player").AddComponent<Rotation>().enabled = false;

		start.checklist = Add("Checklist", shown: false);
		checklistSelect checklist = start.checklist.AddComponent<checklistSelect>();
		checklist.cam = cam;
		checklist.check1 = Add("Check1", shown: false);
		checklist.check2 = Add("Check2", shown: false);
		checklist.check3 = Add("Check3", shown: false);
		checklist.txtwrongitem = Add("WrongItem", shown: false);
		checklist.cbalance = Text("Balance");
		checklist.expense = Text("Expense");
		// Each item becomes a solid object whose tag equals its name, so a click can hit it and
		// tell it apart by tag.
		foreach (string item in Items.Split(' ')) Solid(item, item);

		GameObject car = Add("Car", "carPlayer");
		car.transform.position.y = 1;
		car.AddComponent<Rigidbody>();
		car.AddComponent<AudioSource>();
		car.AddComponent<CarController>();
		car.AddComponent<Rotation>().enabled = false;
		heicalcollision drive = car.AddComponent<heicalcollision>();
		checklist.car = drive.car = car;
		checklist.gamecontroll = drive.gamecontrol = Add("GameControls");
		drive.parkingRef = BayReference("ParkingRef", 1);
		drive.parkingRef2 = BayReference("ParkingRef2", 2);
		drive.parkingRef3 = BayReference("ParkingRef3", 3);
		drive.cashcounterref = BayReference("CashCounterRef", 4);
		drive.carperson = Animated("Passenger");
		drive.cashperson = Animated("Cashier");
		drive.playerLife = new[] { Add("Life1"), Add("Life2"), Add("Life3") };
		// Three lives, one object each; the tests expect each crash to hide the next, from Life3
		// down.
		drive.lifeCount = 3;
		drive.completeSound = new AudioClip { name = "complete" };
		drive.failSound = new AudioClip { name = "fail" };
		drive.expenseval = Text("SummaryExpense");
		drive.curentbalval = Text("SummaryBalance");
		drive.totalbalval = Text("SummaryTotal");
		drive.lvlbonusval = Text("SummaryBonus");
		drive.destinationPoint = Solid("Destination", "destination");
		Solid("Ground", "ground");
		foreach (string bay in new[] { "Parking", "Parking2", "Parking3", "Parkingcashcounter" }) Solid(bay);
		Solid("cone");
		Solid("TrafficCar", "cars").AddComponent<CharterScript>();
		drive.hummer = Solid("Hummer", "hummer");
		drive.hummer.AddComponent<CharterScript>();
		GameObject[] tyres = { drive.htyre1 = Add("Tyre1"), drive.htyre2 = Add("Tyre2"), drive.htyre3 = Add("Tyre3"), drive.htyre4 = Add("Tyre4") };
		foreach (GameObject tyre in tyres) tyre.AddComponent<tyrerotate>();
		Solid("HurdleStand", "hurdlestand");
		Animated("Hurdle", "hurdle");
		Solid("enter1", "enter1");
		Solid("enter2", "enter2");
		Animated("Rod", "rod");

		TimeController time = camera.AddComponent<TimeController>();
		// The countdown starts switched off; the tests expect the start button to switch it on.
		time.enabled = false;
		time.cam = cam;
		Solid("Digger", "digger");
		time.diggerIcon = Add("DiggerIcon");
		time.pizzaboy = Add("PizzaBoy", shown: false);
		time.controls = Add("DiggerControls", shown: false);
		time.fixCrane = Solid("FixCrane");
		time.fixAnim = Animated("FixAnim");
		time.mycrane = Add("Crane", shown: false);
		time.buttonPaused = Solid("Pause", "pause");
		// The pause button's collider starts off, so a click on it misses until the level has
		// started.
		time.buttonPaused.GetComponent<BoxCollider>().enabled = false;
		Add("Cash", "cash").AddComponent<MeshRenderer>().enabled = false;
		time.timeTM = Text("Timer");

		TargetPod pod = Add("Arrow").AddComponent<TargetPod>();
		pod.parking1 = Add("Spot1");
		pod.parking2 = Add("Spot2", shown: false);
		pod.parking3 = Add("Spot3", shown: false);
		pod.parking4 = Add("Spot4", shown: false);

		CameraTarget view = camera.AddComponent<CameraTarget>();
		view.parkingView = Add("ParkingView").transform;
		view.shelfView = Add("Shelf").transform;
		view.shelf2View = Add("Shelf2").transform;
		view.shelf3View = Add("Shelf3").transform;
		// Found by name, so the bays must already have been added above; otherwise Find returns
		// null and this line throws.
		view.cashCounterView = Host.Find("Parkingcashcounter").transform;
		view.carView = view.crashView = car.transform;
		// The camera first faces the walker; CameraTarget's Update turns toward whatever target
		// holds, every frame.
		view.target = start.pizzaWalkChar.transform;

		// This first frame turns printing on and runs each live script's Start and Update, so the
		// scene is ready for the first command.
		Host.Frame(FrameTime);
	}

	// One command: click, enter, exit, hit or key, each for one frame, or wait SECONDS.
	public static void Play(string line) {
		// Splits at the first space only, so an argument may itself hold spaces; an empty line
		// gives an empty command, which is reported as unknown.
		string[] words = line.Trim().Split(' ', 2);
		string command = words[0], argument = words.Length > 1 ? words[1].Trim() : "";
		// Both lookups happen for every command; wait and key never use the target, and the car
		// only matters for hit, enter and exit.
		GameObject target = Host.Find(argument), car = Host.Find("Car");
		if (command == "wait") {
			// A value that doesn't parse leaves seconds at 0, so the wait runs no frames.
			float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds);
			// Rounding, not truncating, keeps float error from losing a frame: 0.12 / 0.02 gives 6
			// frames even if the quotient comes out just under 6.
			for (int frames = (int)Math.Round(seconds / FrameTime); frames > 0; frames--)
				Host.Frame(FrameTime);
			return;
		}
		// A name that isn't a KeyCode leaves keyUp at None, so the frame still runs but no key is
		// released; the host clears keyUp after each frame.
		if (command == "key") Enum.TryParse(argument, out Input.keyUp);
		else if (Array.IndexOf(new[] { "click", "enter", "exit", "hit" }, command) < 0) {
			Console.WriteLine("Unknown command: " + line);
			return;
		} else if (target == null) {
			Console.WriteLine("No object is named " + argument + ".");
			return;
		} else if (command == "click") {
			// The camera maps screen x and y straight to world x and y, so a ray from the object's
			// own position passes through it; the button flag lasts one frame.
			Input.mousePosition = target.transform.position;
			Input.mouseButtonDown = true;
		} else if (command == "hit") {
			Collision collision = new Collision { collider = target.GetComponent<Collider>() };
			// Enter and exit are sent back to back before the frame runs, so a hit is one touch
			// rather than a lasting contact.
			car.SendMessageUpwards("OnCollisionEnter", collision);
			car.SendMessageUpwards("OnCollisionExit", collision);
		} else car.SendMessageUpwards(command == "enter" ? "OnTriggerEnter" : "OnTriggerExit", target.GetComponent<Collider>());
		// Every command but wait ends with exactly one frame, in which one-frame input is read and
		// then cleared.
		Host.Frame(FrameTime);
	}
}
