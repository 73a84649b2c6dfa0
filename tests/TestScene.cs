using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// GlobalData, PlayerPrefs and the loaded scene are static, as in the engine, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class TestScene
{
	// Loads a scene of the example from the start values that the tests rely on.
	public static void Load(int buildIndex, int level = 1, int car = 1)
	{
		GlobalData.iLevelNo = level;
		GlobalData.iCarNo = car;
		GlobalData.iShieldNo = 0;
		GlobalData.isSound = true;
		Time.timeScale = 1;
		Scenes.Register();
		Application.LoadLevel(buildIndex);
	}

	public static GameObject Object(string name)
	{
		return Engine.sceneObjects.Single(o => o.name == name);
	}

	public static string Text(string name)
	{
		return Object(name).GetComponent<Text>().text;
	}

	public static string Sprite(string name)
	{
		return Object(name).GetComponent<Image>().sprite.name;
	}
}
