// The start: plays the part of Unity and its scenes on the stand-in engine (stubs/). It creates
// the objects the first scene and the race scene hold, runs frames and gives the player's input;
// every value printed is computed by the game's scripts.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

static class Program
{
	static AudioManager audioManager;
	static IDMoto bike;
	static GameObject rider;
	static Animator animator;
	static Camera view;

	static void Main()
	{
		// The first scene: what it holds is kept across levels.
		var audioHolder = new GameObject("AudioManager");
		// Inactive while filled: the stub wakes a script on an active object as soon as it is
		// added, which would be before its sources and clips exist.
		audioHolder.SetActive(false);
		audioManager = audioHolder.AddComponent<AudioManager>();
		audioManager.Music = audioHolder.AddComponent<AudioSource>();
		audioManager.FxChar = audioHolder.AddComponent<AudioSource>();
		audioManager.FxEnemy = audioHolder.AddComponent<AudioSource>();
		audioManager.FxMisc = audioHolder.AddComponent<AudioSource>();
		// Same order as in SceneJobsTests, which checks that the race events play the clips named
		// skid, brake, idle and throttle.
		audioManager.clip = new[] { "menu music", "race music", "skid", "brake", "clip 4", "idle", "clip 6", "throttle" }
			.Select(name => new AudioClip { name = name }).ToArray();
		audioHolder.SetActive(true);
		new GameObject("AdWaiter").AddComponent<AdWaiter>();
		new GameObject("AdTricks").AddComponent<AdTricks>();
		var servicesHolder = new GameObject("GameServices");
		servicesHolder.SetActive(false);
		var services = servicesHolder.AddComponent<GameServices>();
		services.AchievementsIDs = new List<string> { "first_race" };
		services.LeaderboardsIDs = new List<string> { "top_speed" };
		// Per GuiAndServicesTests, loading level 1 connects Google Play, so the reports at the end
		// are recorded.
		services.levelToConnect = "1";
		servicesHolder.SetActive(true);
		new GameObject("GoogleAnalytic").AddComponent<GoogleAnalytic>().TrackingID_Android = "UA-000000-1";
		Engine.Frame();
		Console.WriteLine("Menu: " + Audio());
		Console.WriteLine("Menu: show achievements");
		GlobalServices.CastShowAchievements();

		// Destroys all that was not kept, then calls OnLevelWasLoaded(1); the race is built after
		// this, so the load cannot remove it.
		Application.LoadLevel("1");
		BuildRace(out GameObject detector, out Collider curve);
		EventManager.CastCircuitStar();
		Engine.Frame();
		// Per RidingTests, the bike stands still until this, then rides at 61 km/h.
		EventManager.CastCountEnd();
		Report("Countdown over");

		// The flags are input, copied by IDMoto each Update; the Cast calls only raise the
		// matching events, here the sounds.
		GlobalBike.Accel = true;
		EventManager.CastAcelerin();
		// Per RidingTests, each fixed step multiplies speed by 1.005 under throttle up to
		// MaxSpeed, and by 0.999 under brake down to MinSpeed.
		Run(100, "Throttle");
		GlobalBike.Accel = false;
		GlobalBike.Freno = true;
		EventManager.CastFrenin();
		Run(50, "Brake");
		GlobalBike.Freno = false;

		detector.SendMessage("OnTriggerEnter", curve);
		// No physics repeats the stay message, so it is sent each frame; per SceneJobsTests the
		// zone moves the rider by −9.5 × speed × 0.02², about −0.23 at 61 km/h.
		for (int i = 0; i < 25; i++)
		{
			detector.SendMessage("OnTriggerStay", curve);
			Engine.Frame();
		}
		Report("In the left curve");
		detector.SendMessage("OnTriggerExit", curve);

		GlobalBike.Der = true;
		// Per RidingTests, each frame moves the rider right by (18 − 8 × speed / 100) × 0.02,
		// which is 0.26 at 61 km/h; 200 frames bound the wait for leaving the track.
		for (int i = 0; i < 200 && !GlobalBike.PlayerIsOut; i++)
			Engine.Frame();
		GlobalBike.Der = false;
		Report("Off track");
		// Per SceneJobsTests, leaving the track unparents the rider, frees its body and stops the
		// bike.
		Console.WriteLine("  fall: rider's parent " + (rider.transform.parent == null ? "none" : rider.transform.parent.gameObject.name) + ", isKinematic " + rider.GetComponent<Rigidbody>().isKinematic);
		for (int i = 0; i < 10; i++)
		{
			Engine.Frame();
			Console.WriteLine("  fieldOfView " + view.fieldOfView + ", rider z " + rider.transform.position.z.ToString("F2"));
		}

		// Per GuiAndServicesTests, pausing sets timeScale to 0.0000001, so 50 frames add 0.0000001
		// s and no fixed step runs: speed and position stay put.
		GlobalGui.isPaused = true;
		Report("Paused");
		Run(50, "Still paused");
		GlobalGui.isPaused = false;
		Run(10, "Resumed");

		GlobalServices.CastReportAchievement("first_race");
		GlobalServices.CastSubmitScore("top_speed", (int)bike.Walker.Speed);
		GlobalServices.CastShowAchievements();
		GlobalServices.CastShowLeaderboards();

		AdManager2.ShowInterstitial();
		Console.WriteLine("Interstitial shown, AdManager2.Ready " + AdManager2.Ready);
		// 1000 frames of 0.02 s make the 20 s after which the interstitial is ready again.
		Engine.Frame(1000);
		Console.WriteLine("20 s later, AdManager2.Ready " + AdManager2.Ready);
		AdManager2.ShowInterstitial();
		Console.WriteLine("Interstitial shown, AdManager2.Ready " + AdManager2.Ready);

		// Per GuiAndServicesTests, quitting disconnects Google Play; then every object is
		// destroyed.
		Application.Quit();
	}

	/// <summary>The race scene: the player's bike with its rider, the camera and a left curve zone.</summary>
	static void BuildRace(out GameObject detector, out Collider curve)
	{
		var root = new GameObject("Moto");
		root.AddComponent<WalkerMoto>();
		var control = root.AddComponent<ControlPlayer>();
		var animControl = root.AddComponent<AnimControl>();
		animator = animControl.Anim = root.AddComponent<Animator>();
		animControl.Wheel1 = new GameObject("Rueda1").transform;
		animControl.Wheel2 = new GameObject("Rueda2").transform;
		rider = new GameObject("Piloto");
		rider.transform.parent = root.transform;
		control.player = rider;
		var fall = rider.AddComponent<CaidaMoto>();
		fall.rb = rider.AddComponent<Rigidbody>();
		// Kinematic so the stub's fixed step leaves it in place until the fall.
		fall.rb.isKinematic = true;
		detector = new GameObject("CollisionDetector");
		detector.transform.parent = root.transform;
		detector.AddComponent<CollisionDetector>();
		// Added last: its Awake fetches WalkerMoto and ControlPlayer, so they must be on the
		// object already.
		bike = root.AddComponent<IDMoto>();

		var camera = new GameObject("Camera");
		camera.transform.position = new Vector3(0, 3, -6);
		view = camera.AddComponent<Camera>();
		camera.AddComponent<CameraControl>().target = root.transform;
		camera.AddComponent<CamVibrate>();
		curve = new GameObject("Curva") { tag = "CentripetaIzq" }.AddComponent<Collider>();
	}

	static void Run(int frames, string label)
	{
		Engine.Frame(frames);
		Report(label + " (" + frames + " frames)");
	}

	static void Report(string label)
	{
		Console.WriteLine(label + ":");
		Console.WriteLine("  speed " + bike.Walker.Speed.ToString("F2") + ", bike z " + bike.transform.position.z.ToString("F2"));
		Console.WriteLine("  rider x " + rider.transform.localPosition.x.ToString("F2") + ", camera z " + view.transform.position.z.ToString("F2") + ", fieldOfView " + view.fieldOfView);
		var poses = new[] { "Acelerar", "Frenar", "GSDer", "GFDer", "GSIzq", "GFIzq" }.Where(animator.GetBool);
		Console.WriteLine("  animator: " + string.Join(" ", poses.DefaultIfEmpty("-")));
		Console.WriteLine("  " + Audio());
	}

	static string Audio()
	{
		var sources = new[] { ("Music", audioManager.Music), ("FxChar", audioManager.FxChar), ("FxEnemy", audioManager.FxEnemy), ("FxMisc", audioManager.FxMisc) };
		return "audio: " + string.Join(", ", sources.Select(s => s.Item1 + " " + (s.Item2.isPlaying ? s.Item2.clip.name : "-")));
	}
}
