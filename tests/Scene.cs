using System;
using UnityEngine;
using Xunit;

// The scripts share static state, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Builds the race scene's objects as a Unity scene holds them, and leaves the world and the
/// shared state empty after each test.
/// </summary>
public class Scene : IDisposable
{
	protected IDMoto bike;
	protected GameObject rider;
	protected Animator anim;
	protected GameObject detector;

	/// <summary>
	/// The player's bike: WalkerMoto, ControlPlayer and IDMoto on the root and the rider child as
	/// ControlPlayer.player; whole adds AnimControl, CaidaMoto and the CollisionDetector child. Runs
	/// the first frame, so GlobalBike's controls set before it are the bike's input.
	/// </summary>
	protected void Ride(bool whole = false)
	{
		var root = new GameObject("Moto");
		root.AddComponent<WalkerMoto>();
		var control = root.AddComponent<ControlPlayer>();
		rider = new GameObject("Piloto");
		rider.transform.parent = root.transform;
		control.player = rider;
		if (whole)
		{
			var animControl = root.AddComponent<AnimControl>();
			anim = animControl.Anim = root.AddComponent<Animator>();
			animControl.Wheel1 = new GameObject("Rueda1").transform;
			animControl.Wheel2 = new GameObject("Rueda2").transform;
			var caida = rider.AddComponent<CaidaMoto>();
			caida.rb = rider.AddComponent<Rigidbody>();
			caida.rb.isKinematic = true;
			detector = new GameObject("Detector");
			detector.transform.parent = root.transform;
			detector.AddComponent<CollisionDetector>();
		}
		bike = root.AddComponent<IDMoto>();
		Engine.Frame();
	}

	protected static Collider Zone(string tag)
	{
		return new GameObject(tag) { tag = tag }.AddComponent<Collider>();
	}

	public void Dispose()
	{
		Application.Quit();
		Time.timeScale = 1;
		GlobalBike.Accel = GlobalBike.Freno = GlobalBike.Der = GlobalBike.Izq = false;
		GlobalBike.PlayerIsOutR = false;
		PlayerPrefs.DeleteAll();
	}
}
