using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in's state is static, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test is a fresh run of level 3 (unless said), built and played by the example's own code.
public class LevelTests {
	StringWriter printed;

	void Start(int level = 3) {
		Console.SetOut(printed = new StringWriter());
		Program.Build(level);
	}

	static void Play(params string[] commands) {
		foreach (string command in commands) Program.Play(command);
	}

	static GameObject Find(string name) => Host.Find(name);

	static T Get<T>(string name) where T : Component => Host.Find(name).GetComponent<T>();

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
}
