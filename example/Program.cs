/*
 * Drives the game scripts from the console: it registers both scene builders, loads scene 0, then
 * reads one command per line, runs it and prints the scene after each. "wait" steps time, "speed"
 * and "set" write the car's speed or a GlobalData field, "buy" runs a purchase, and any other word
 * calls a method of that name. Blank lines are skipped without a print, and a malformed number or
 * a missing word is reported for that line only, so the loop carries on.
 */
using System;
using System.Globalization;
using System.Reflection;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: does the engine's part for the game's scripts. It loads the menu, then takes a
/// player's commands from standard input, one a line, and prints the scene after each.
/// </summary>
static class Program
{
	static void Main()
	{
		Scenes.Register();
		Application.LoadLevel(0);
		Print();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0)
			{
				continue;
			}
			try
			{
				Run(words);
			}
			catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
			{
				Console.WriteLine("cannot read: " + line);
			}
			Print();
		}
	}

	static void Run(string[] words)
	{
		switch (words[0])
		{
			case "wait":
				// "wait 1" runs 16 engine steps of one sixteenth of a second each.
				Scenes.Wait(float.Parse(words[1], CultureInfo.InvariantCulture));
				break;
			case "speed":
				RCCCarControllerV2 car = Scenes.Find<RCCCarControllerV2>();
				if (car == null)
				{
					Console.WriteLine("no car in this scene");
					break;
				}
				car.speed = float.Parse(words[1], CultureInfo.InvariantCulture);
				break;
			case "set":
				// Looks up a public field by its exact name; "set iLevelNo 3" converts "3" to int
				// before storing it on the static class.
				FieldInfo field = typeof(GlobalData).GetField(words[1]);
				if (field == null)
				{
					Console.WriteLine("unknown field: " + words[1]);
					break;
				}
				field.SetValue(null, Convert.ChangeType(words[2], field.FieldType, CultureInfo.InvariantCulture));
				break;
			case "buy":
				// Concatenation runs left to right, so the purchase happens before the message is
				// read and the line shows what the handler just left.
				Console.WriteLine("purchase: " + InAppPurchase.Purchase(words[1]) + "; message: " + GoogleAddS.OutputMessage);
				break;
			default:
				Call(words[0]);
				break;
		}
	}

	// As a button's OnClick, or the checkpoint trigger for CheckPoint, calls a behaviour's method.
	static void Call(string name)
	{
		foreach (GameObject o in Engine.sceneObjects)
		{
			MonoBehaviour behaviour = o.GetComponent<MonoBehaviour>();
			// Only methods declared on the object's first behaviour's own class count; objects
			// with no behaviour give null and are passed over.
			MethodInfo method = behaviour?.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly);
			if (method != null && method.GetParameters().Length == 0)
			{
				method.Invoke(behaviour, null);
				return;
			}
		}
		Console.WriteLine("unknown command: " + name);
	}

	static void Print()
	{
		RCCCarControllerV2 car = Scenes.Find<RCCCarControllerV2>();
		Console.WriteLine("level " + Application.loadedLevel + ", timeScale " + Time.timeScale
			+ (car == null ? "" : car.stopped ? ", car stopped" : ", car running"));
		foreach (GameObject o in Engine.sceneObjects)
		{
			if (o.activeSelf)
			{
				Text text = o.GetComponent<Text>();
				Image image = o.GetComponent<Image>();
				// Text takes precedence over Image, and an image with no sprite prints an empty
				// name.
				Console.WriteLine("  " + o.name + (text != null ? ": " + text.text : image != null ? ": " + image.sprite?.name : ""));
			}
		}
	}
}
