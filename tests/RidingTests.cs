/*
 * Checks the player bike's speed and steering rules on the bike that Scene.Ride builds. With the
 * stub's 0.02 s frames at timeScale 1, each frame runs exactly one FixedUpdate, so one frame is
 * one step of each rule.
 */
using UnityEngine;
using Xunit;

public class RidingTests : Scene
{
	[Fact]
	public void Bike_waits_for_the_count_end_then_rides_at_61()
	{
		Ride();
		Engine.Frame(10);
		Assert.Equal(0, bike.Walker.Speed);
		Assert.Equal(0, bike.transform.position.z);
		EventManager.CastCountEnd();
		Engine.Frame();
		Assert.Equal(61, bike.Walker.Speed);
		// 61 km/h × 0.27 × 0.02 s = 0.33 m in the first step.
		Assert.Equal(61 * 0.27f * Engine.Step, bike.transform.position.z, 4);
	}

	[Fact]
	public void Throttle_raises_speed_half_a_percent_a_step_up_to_MaxSpeed()
	{
		GlobalBike.Accel = true;
		Ride();
		EventManager.CastCountEnd();
		Engine.Frame();
		// One throttle step: 61 × 1.005 = 61.305.
		Assert.Equal(61 * 1.005f, bike.Walker.Speed, 3);
		Engine.Frame(150);
		Assert.Equal(GlobalBike.MaxSpeed, bike.Walker.Speed);
	}

	[Fact]
	public void Brake_lowers_speed_to_MinSpeed()
	{
		GlobalBike.Freno = true;
		Ride();
		EventManager.CastCountEnd();
		Engine.Frame();
		Assert.Equal(61 * 0.999f, bike.Walker.Speed, 3);
		Engine.Frame(1000);
		Assert.Equal(GlobalBike.MinSpeed, bike.Walker.Speed);
	}

	[Fact]
	public void Without_throttle_auto_braking_starts_after_2_5_seconds()
	{
		Ride();
		EventManager.CastCountEnd();
		// 125 frames are 2.5 s at unchanged speed; two more frames start the auto braking.
		Engine.Frame(125);
		Assert.Equal(61, bike.Walker.Speed);
		Engine.Frame(2);
		Assert.True(bike.Control.DesAccel);
		Assert.True(bike.Walker.Speed < 61);
	}

	[Fact]
	public void Steering_moves_the_rider_by_speed_and_stops_past_LimitX()
	{
		GlobalBike.Der = true;
		Ride();
		EventManager.CastCountEnd();
		Engine.Frame();
		// (18 − 4.88) × 0.02 = 0.2624 at 61 km/h.
		Assert.Equal((18 - 8 * 61 / 100f) * Engine.Step, rider.transform.localPosition.x, 4);
		Engine.Frame(100);
		float x = rider.transform.localPosition.x;
		Assert.InRange(x, GlobalBike.LimitX, GlobalBike.LimitX + 0.5f);
		Engine.Frame(10);
		Assert.Equal(x, rider.transform.localPosition.x);
		// Steering back from past the edge first snaps the rider onto it.
		GlobalBike.Der = false;
		GlobalBike.Izq = true;
		Engine.Frame(2);
		Assert.Equal(GlobalBike.LimitX, rider.transform.localPosition.x);
	}

	[Fact]
	public void Off_track_the_bike_loses_5_percent_a_step_and_skids_once()
	{
		int skids = 0;
		EventManager.ActivatorEventHandler skid = () => skids++;
		EventManager.OnDerrapin += skid;
		Ride();
		// x = 12 puts the rider off the track.
		rider.transform.localPosition = new Vector3(12, 0, 0);
		EventManager.CastCountEnd();
		Engine.Frame();
		// 61 × 0.95 = 57.95.
		Assert.Equal(61 * 0.95f, bike.Walker.Speed, 3);
		Engine.Frame(5);
		EventManager.OnDerrapin -= skid;
		Assert.Equal(1, skids);
		Assert.True(GlobalBike.PlayerIsOut);
	}
}
