/*
 * Builds the menu (index 0) and race (index 1) scenes. Each GameObject adds itself to the engine's
 * list when constructed, so the creation order here is the order in which Start and Update run and
 * in which Find searches. Wait turns seconds into whole engine steps, and Find returns the first
 * matching component or null.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the two scenes as their scene files would: each object is named as the field it fills.
/// </summary>
static class Scenes
{
	// A power of two, so that frames add up to whole seconds exactly.
	public const float frame = 1f / 16;

	public static void Register()
	{
		// Registering again replaces the same two entries, so repeated calls are harmless.
		Engine.RegisterScene(0, BuildMenu);
		Engine.RegisterScene(1, BuildRace);
	}

	static void BuildMenu()
	{
		MainSceneController menu = Behaviour<MainSceneController>();
		menu.imgcontroll = new GameObject("imgcontroll");
		menu.btnTilt = new GameObject("btnTilt");
		menu.btnTouch = new GameObject("btnTouch");
		menu.btnClose = new GameObject("btnClose");
		menu.Sound = new GameObject("Sound").AddComponent<AudioSource>();
		// Created after the controller, so its Start, which installs the purchase handler, runs
		// second.
		Behaviour<GoogleAddS>();
	}

	static void BuildRace()
	{
		PlaySceneController race = Behaviour<PlaySceneController>();
		race.CanvasPause = new GameObject("CanvasPause");
		race.CanvasComplete = new GameObject("CanvasComplete");
		race.imgShield1 = new GameObject("imgShield1");
		race.imgShield2 = new GameObject("imgShield2");
		race.imgShield3 = new GameObject("imgShield3");
		race.txtCoin = Text("txtCoin");
		race.txtSpeed = Text("txtSpeed");
		race.txtShield = Text("txtShield");
		// Named explicitly, since the default would be the type name.
		race.CRccCarV2 = Behaviour<RCCCarControllerV2>("CRccCarV2");
		race.btnMore = new GameObject("btnMore");
		race.imgLoading = new GameObject("imgLoading");
		race.Sound = new GameObject("Sound").AddComponent<AudioSource>();

		MainEntryPoint board = Behaviour<MainEntryPoint>();
		board.txtPos = Text("txtPos");
		board.txtPos2 = Text("txtPos2");
		board.txtLapNo = Text("txtLapNo");
		board.txtNo1 = Text("txtNo1");
		board.txtNo2 = Text("txtNo2");
		board.txtNo3 = Text("txtNo3");
		board.txtNo4 = Text("txtNo4");
		board.txtNo5 = Text("txtNo5");
		board.imgBg1 = ImageObject("imgBg1");
		board.imgBg2 = ImageObject("imgBg2");
		board.imgBg3 = ImageObject("imgBg3");
		board.imgBg4 = ImageObject("imgBg4");
		board.imgBg5 = ImageObject("imgBg5");
		// Blank placeholders for the art.
		board.imgPlayer = new Sprite { name = "imgPlayer" };
		board.imgOther = new Sprite { name = "imgOther" };
	}

	static T Behaviour<T>(string name = null) where T : Component, new()
	{
		// With no name the object takes the component's type name, e.g. "PlaySceneController".
		return new GameObject(name ?? typeof(T).Name).AddComponent<T>();
	}

	static Text Text(string name)
	{
		return new GameObject(name).AddComponent<Text>();
	}

	static GameObject ImageObject(string name)
	{
		GameObject image = new GameObject(name);
		image.AddComponent<Image>();
		return image;
	}

	public static void Wait(float seconds)
	{
		// Rounds to the nearest frame count: Wait(2) is 32 steps, 0.03 s rounds to 0 steps, and a
		// negative time runs none.
		for (int i = (int)Math.Round(seconds / frame); i > 0; i--)
		{
			Engine.Step(frame);
		}
	}

	public static T Find<T>() where T : Component
	{
		return Engine.sceneObjects.Select(o => o.GetComponent<T>()).FirstOrDefault(c => c != null);
	}
}
