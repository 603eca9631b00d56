/*
 * Checks the pause flag, the GUI setters and the Google Play layer against the stub engine and the
 * stub Google Play classes, whose static state holds what was reported and whether a connection is
 * open. The first two tests hook EventManager's static events to count what is raised, and unhook
 * them before asserting, so a failing assert cannot leave a handler behind for later tests.
 * Scene's Dispose then quits the world and resets the shared flags.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

public class GuiAndServicesTests : Scene
{
	const GPConnectionState Connected = GPConnectionState.STATE_CONNECTED;
	const GPConnectionState Disconnected = GPConnectionState.STATE_DISCONNECTED;

	[Fact]
	public void Pause_stops_the_ride_and_resuming_goes_on()
	{
		int pauses = 0;
		EventManager.ActivatorEventHandler pause = () => pauses++;
		EventManager.ActivePause += pause;
		GlobalBike.Accel = true;
		Ride();
		EventManager.CastCountEnd();
		Engine.Frame();
		// Per the asserts, pausing sets timeScale to 0.0000001, so 50 frames add only 0.0000001 s
		// and no fixed step runs; speed and z stay exactly equal.
		GlobalGui.isPaused = true;
		float speed = bike.Walker.Speed, z = bike.transform.position.z;
		Engine.Frame(50);
		Assert.Equal(0.0000001f, Time.timeScale);
		Assert.Equal(speed, bike.Walker.Speed);
		Assert.Equal(z, bike.transform.position.z);
		GlobalGui.isPaused = false;
		Engine.Frame();
		EventManager.ActivePause -= pause;
		Assert.Equal(1, Time.timeScale);
		// ActivePause is expected twice: once on pausing and once on resuming.
		Assert.Equal(2, pauses);
		Assert.True(bike.Walker.Speed > speed);
		Assert.True(bike.transform.position.z > z);
	}

	[Fact]
	public void Gui_setters_keep_the_value_and_raise_their_event()
	{
		var raised = new List<string>();
		EventManager.ActivatorEventHandler pilot = () => raised.Add("pilot"), moto = () => raised.Add("moto"), level = () => raised.Add("level");
		EventManager.ActivatorEventHandlerET target = t => raised.Add("target " + (int)t);
		EventManager.OnChangePilotSkin += pilot;
		EventManager.OnChangeMotoSkin += moto;
		EventManager.OnChangeLevel += level;
		EventManager.OnChangeTarget += target;
		GlobalGui.currentTexPilot = 2;
		GlobalGui.currentTexMoto = 3;
		GlobalGui.currentLevel = 4;
		// Targets names no members, so any number cast to it passes through; the handler gets 5
		// back.
		GlobalGui.currentTarget = (Enums.Targets)5;
		EventManager.OnChangePilotSkin -= pilot;
		EventManager.OnChangeMotoSkin -= moto;
		EventManager.OnChangeLevel -= level;
		EventManager.OnChangeTarget -= target;
		Assert.Equal(new[] { "pilot", "moto", "level", "target 5" }, raised);
		Assert.Equal((2, 3, 4, (Enums.Targets)5), (GlobalGui.currentTexPilot, GlobalGui.currentTexMoto, GlobalGui.currentLevel, GlobalGui.currentTarget));
	}

	[Fact]
	public void Google_Play_acts_only_while_connected_and_connects_on_levelToConnect()
	{
		var holder = new GameObject("GameServices");
		// Inactive until the fields are set, so GameServices wakes with them in place.
		holder.SetActive(false);
		var services = holder.AddComponent<GameServices>();
		services.levelToConnect = "1";
		services.AchievementsIDs = new List<string> { "logro" };
		services.LeaderboardsIDs = new List<string> { "tabla" };
		holder.SetActive(true);
		Engine.Frame();
		// The list is handed over, not copied.
		Assert.Same(services.AchievementsIDs, GlobalServices.AchievementsIDs);
		var play = GooglePlayManager.instance;
		// The Google Play stub is a singleton shared across tests, so its records are cleared
		// first.
		play.achievements.Clear();
		play.scores.Clear();
		GlobalServices.CastReportAchievement("logro");
		GlobalServices.CastSubmitScore("tabla", 61);
		// Reports sent while disconnected are not recorded.
		Assert.Empty(play.achievements);
		Assert.Empty(play.scores);
		GlobalServices.CastShowAchievements();
		Assert.Equal(Connected, GooglePlayConnection.state);
		GooglePlayConnection.instance.disconnect();
		GlobalServices.CastShowLeaderboards();
		Assert.Equal(Connected, GooglePlayConnection.state);
		GooglePlayConnection.instance.disconnect();
		// Level 2 leaves it disconnected; loading levelToConnect, 1, connects again.
		Application.LoadLevel("2");
		Assert.Equal(Disconnected, GooglePlayConnection.state);
		Application.LoadLevel("1");
		Assert.Equal(Connected, GooglePlayConnection.state);
		GlobalServices.CastReportAchievement("logro");
		GlobalServices.CastSubmitScore("tabla", 61);
		Assert.Contains("logro", play.achievements);
		Assert.Equal(61, play.scores["tabla"]);
		Application.Quit();
		Assert.Equal(Disconnected, GooglePlayConnection.state);
	}

	[Fact]
	public void GooglePlayCon_buttons_connect_show_disconnect_and_load_the_ads_scene()
	{
		var buttons = new GameObject("Canvas").AddComponent<GooglePlayCon>();
		var console = Console.Out;
		var output = new StringWriter();
		// The stub prints its screens, so console output is captured here and restored before
		// asserting.
		Console.SetOut(output);
		buttons.Conection();
		var state = GooglePlayConnection.state;
		buttons.Achieve();
		buttons.Leader();
		buttons.Disconection();
		Console.SetOut(console);
		Assert.Equal(Connected, state);
		Assert.Equal(Disconnected, GooglePlayConnection.state);
		Assert.Contains("Google Play achievements", output.ToString());
		Assert.Contains("Google Play leaderboards", output.ToString());
		buttons.GoAds();
		Assert.Equal("ButtonTestAds", Application.loadedLevelName);
	}
}
