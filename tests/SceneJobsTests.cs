/*
 * Checks the race scene's other scripts: sound, the skid reaction, rider animation, both camera
 * scripts, curve zones, the interstitial timer, analytics and ConstructPath. Audio() builds an
 * AudioManager the way Program does, and Playing() turns a source into its clip's name, or null
 * when stopped, so asserts can compare names. Expected numbers follow from the stub's fixed 0.02 s
 * frame and from GlobalBike's controls, which Ride's frames read as input.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class SceneJobsTests : Scene
{
	static AudioManager Audio()
	{
		var holder = new GameObject("AudioManager");
		// Inactive while filled: the stub wakes a script added to an active object at once.
		holder.SetActive(false);
		var audio = holder.AddComponent<AudioManager>();
		audio.Music = holder.AddComponent<AudioSource>();
		audio.FxChar = holder.AddComponent<AudioSource>();
		audio.FxEnemy = holder.AddComponent<AudioSource>();
		audio.FxMisc = holder.AddComponent<AudioSource>();
		audio.clip = new[] { "menu", "race", "skid", "brake", "4", "idle", "6", "throttle" }
			.Select(name => new AudioClip { name = name }).ToArray();
		holder.SetActive(true);
		return audio;
	}

	static string Playing(AudioSource source)
	{
		return source.isPlaying ? source.clip.name : null;
	}

	[Fact]
	public void Skid_sounds_vibrates_drops_the_rider_and_shakes_the_camera()
	{
		var audio = Audio();
		Ride(true);
		var view = new GameObject("Camera").AddComponent<Camera>();
		view.gameObject.AddComponent<CamVibrate>();
		// Starts the camera scripts added after Ride's frame.
		Engine.Frame();
		// Handheld.vibrations is static and Dispose never resets it, so counts are taken relative
		// to this.
		int vibrations = Handheld.vibrations;
		rider.transform.localPosition = new Vector3(12, 0, 0);
		EventManager.CastCountEnd();
		Engine.Frame();
		Assert.Equal("skid", Playing(audio.FxChar));
		Assert.Equal(vibrations + 1, Handheld.vibrations);
		Assert.Equal(0, bike.Walker.Speed);
		Assert.Null(rider.transform.parent);
		Assert.False(rider.GetComponent<Rigidbody>().isKinematic);
		// The shake sets fieldOfView to 61, and it is back at 60 five frames later.
		Assert.Equal(61, view.fieldOfView);
		Engine.Frame(5);
		Assert.Equal(60, view.fieldOfView);
		// Back on the track, then out again with vibration turned off.
		PlayerPrefs.SetInt("Vibration", 0);
		rider.transform.localPosition = new Vector3(0, 0, 0);
		Engine.Frame();
		rider.transform.localPosition = new Vector3(12, 0, 0);
		Engine.Frame();
		Assert.True(GlobalBike.PlayerIsOut);
		Assert.Equal(vibrations + 1, Handheld.vibrations);
	}

	[Fact]
	public void Audio_follows_levels_events_and_volume_settings()
	{
		var audio = Audio();
		// Menu music starts on activation, before any frame.
		Assert.Equal("menu", Playing(audio.Music));
		Engine.Frame();
		// With no prefs saved, the volumes read 0.5.
		Assert.Equal((0.5f, 0.5f), (audio.Music.volume, audio.FxMisc.volume));
		PlayerPrefs.SetFloat("Music", 0.2f);
		PlayerPrefs.SetFloat("FxSound", 0.8f);
		Engine.Frame();
		// FxSound sets all three effect sources.
		Assert.Equal((0.2f, 0.8f, 0.8f, 0.8f), (audio.Music.volume, audio.FxChar.volume, audio.FxEnemy.volume, audio.FxMisc.volume));
		Application.LoadLevel("1");
		Assert.Equal("race", Playing(audio.Music));
		EventManager.CastCircuitStar();
		Assert.Equal("idle", Playing(audio.FxMisc));
		Assert.True(audio.FxMisc.loop);
		EventManager.CastAcelerin();
		Assert.Equal("throttle", Playing(audio.FxChar));
		EventManager.CastFrenin();
		Assert.Equal("brake", Playing(audio.FxChar));
		// A race level after another must not play the race music again.
		audio.Music.Stop();
		Application.LoadLevel("2");
		Assert.False(audio.Music.isPlaying);
		Application.LoadLevel("Menu");
		Assert.Equal("menu", Playing(audio.Music));
		// Back in the menu, the idle loop is off.
		Assert.False(audio.FxMisc.isPlaying);
	}

	[Fact]
	public void Rider_animation_follows_input_speed_and_curve_zones()
	{
		GlobalBike.Accel = true;
		Ride(true);
		Engine.Frame();
		Assert.True(anim.GetBool("Acelerar"));
		GlobalBike.Der = true;
		Engine.Frame(2);
		Assert.False(anim.GetBool("Acelerar"));
		Assert.True(anim.GetBool("GSDer"));
		GlobalBike.Der = false;
		var curve = Zone("CentripetaIzq");
		// A left curve zone with no steering still shows GSDer, with the throttle pose off.
		detector.SendMessage("OnTriggerStay", curve);
		Engine.Frame(2);
		Assert.False(anim.GetBool("Acelerar"));
		Assert.True(anim.GetBool("GSDer"));
		detector.SendMessage("OnTriggerExit", curve);
		EventManager.CastCountEnd();
		Engine.Frame(60);
		Assert.True(anim.GetBool("Acelerar"));
		GlobalBike.Izq = true;
		Engine.Frame(2);
		// After 60 frames of throttle, steering left gives GFIzq instead of GSIzq.
		Assert.True(anim.GetBool("GFIzq"));
		Assert.False(anim.GetBool("GSIzq"));
		GlobalBike.Izq = GlobalBike.Accel = false;
		GlobalBike.Freno = true;
		Engine.Frame(2);
		Assert.True(anim.GetBool("Frenar"));
		var wheel = bike.GetComponent<AnimControl>().Wheel1;
		float turned = wheel.eulerAngles.z;
		Engine.Frame();
		// Degrees per frame: speed × 0.27 ÷ 2.19 × 360 × 0.02; for example about 54.15 at 61 km/h.
		Assert.Equal(bike.Walker.Speed * 0.27f / 2.19f * 360 * Engine.Step, wheel.eulerAngles.z - turned, 0.01f);
	}

	[Fact]
	public void Cameras_follow_and_face_their_targets()
	{
		var target = new GameObject("Moto").transform;
		var follower = new GameObject("Camera");
		follower.transform.position = new Vector3(0, 3, -6);
		follower.AddComponent<CameraControl>().target = target;
		var garage = new GameObject("Garaje").AddComponent<CameraControlGaraje>();
		garage.cam = garage.gameObject.AddComponent<Camera>();
		garage.Target = target;
		Engine.Frame();
		target.position = new Vector3(2, 1, 20);
		target.Rotate(0, 30, 0);
		Engine.Frame();
		// (2, 1, 20) plus the (0, 3, −6) offset is (2, 4, 14).
		Assert.Equal(new Vector3(2, 4, 14), follower.transform.position);
		Assert.Equal(target.eulerAngles, follower.transform.eulerAngles);
		// The garage camera at the origin turns atan2(2, 20) ≈ 5.71° to face the target.
		Assert.Equal(Math.Atan2(2, 20) * 180 / Math.PI, garage.transform.eulerAngles.y, 3);
	}

	[Fact]
	public void Curve_zones_push_the_rider_and_player_contact_sets_isCol()
	{
		Ride(true);
		EventManager.CastCountEnd();
		detector.SendMessage("OnTriggerStay", Zone("CentripetaIzq"));
		Engine.Frame();
		Assert.True(bike.Control.CentripetaIzq);
		// −9.5 × 61 × 0.02 × 0.02 ≈ −0.232 after one frame.
		Assert.Equal(-9.5f * 61 * Engine.Step * Engine.Step, rider.transform.localPosition.x, 4);
		detector.SendMessage("OnTriggerExit", Zone("CentripetaIzq"));
		detector.SendMessage("OnTriggerStay", Zone("CentripetaDer"));
		Engine.Frame();
		Assert.False(bike.Control.CentripetaIzq);
		// The right zone pushes back by the same amount.
		Assert.Equal(0, rider.transform.localPosition.x, 4);
		detector.SendMessage("OnTriggerExit", Zone("CentripetaDer"));
		Assert.False(bike.Control.CentripetaDer);
		var other = Zone("Player");
		detector.SendMessage("OnTriggerEnter", other);
		// A zone tagged Player sets isCol on enter and clears it on exit.
		Assert.True(bike.Control.isCol);
		detector.SendMessage("OnTriggerExit", other);
		Assert.False(bike.Control.isCol);
	}

	[Fact]
	public void Interstitial_is_ready_again_20_seconds_after_a_request()
	{
		int waits = 0;
		AdManager2.ActivatorEventHandler wait = () => waits++;
		AdManager2.OnWait += wait;
		new GameObject("AdWaiter").AddComponent<AdWaiter>();
		Engine.Frame();
		AdManager2.ShowInterstitial();
		AdManager2.ShowInterstitial();
		// A second request while waiting raises no second OnWait.
		Assert.Equal(1, waits);
		// 999 frames are 19.98 s, still waiting; the next frame reaches 20 s.
		Engine.Frame(999);
		Assert.False(AdManager2.Ready);
		Engine.Frame();
		Assert.True(AdManager2.Ready);
		AdManager2.ShowInterstitial();
		AdManager2.OnWait -= wait;
		Assert.Equal(2, waits);
	}

	[Fact]
	public void Analytics_tracks_with_the_Android_id()
	{
		// The analytics stub is a shared singleton, so its flag is reset first.
		AndroidGoogleAnalytics.instance.tracking = false;
		new GameObject("GoogleAnalytic").AddComponent<GoogleAnalytic>().TrackingID_Android = "UA-1";
		Engine.Frame();
		Assert.True(AndroidGoogleAnalytics.instance.tracking);
		Assert.Equal("UA-1", AndroidGoogleAnalytics.instance.trackerID);
	}

	[Fact]
	public void ConstructPath_moves_each_point_once_when_Work_is_ticked()
	{
		var path = new GameObject("Path").AddComponent<ConstructPath>();
		path.Points = new[] { new GameObject("P0").transform, new GameObject("P1").transform };
		path.Positions = new[] { new GameObject("Q0").transform, new GameObject("Q1").transform };
		path.Positions[1].position = new Vector3(1, 2, 3);
		path.Work = true;
		Engine.Frame();
		// Work turns itself off after one pass, so later moves of Positions leave Points alone.
		Assert.False(path.Work);
		Assert.Equal(new Vector3(1, 2, 3), path.Points[1].position);
		path.Positions[1].position = new Vector3(4, 5, 6);
		Engine.Frame();
		Assert.Equal(new Vector3(1, 2, 3), path.Points[1].position);
	}
}
