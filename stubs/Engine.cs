// Stand-in for the Unity player's scene loading and frame loop: not Unity's API, but what the start
// (example/) calls to do the engine's part. Start and Update are found by name, as Unity does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<(IEnumerator routine, double resumeAt)> coroutines = new List<(IEnumerator, double)>();
		// Scaled time, which WaitForSeconds counts in, so a time scale of 0 holds the coroutines.
		static double time;

		public static IReadOnlyList<GameObject> sceneObjects
		{
			get { return objects; }
		}

		public static void RegisterScene(int buildIndex, Action build)
		{
			scenes[buildIndex] = build;
		}

		internal static void Load(int buildIndex)
		{
			objects.Clear();
			coroutines.Clear();
			Application.loadedLevel = buildIndex;
			scenes[buildIndex]();
			foreach (MonoBehaviour behaviour in Behaviours())
			{
				Call(behaviour, "Start");
			}
		}

		public static void Step(float seconds)
		{
			time += seconds * Time.timeScale;
			foreach (MonoBehaviour behaviour in Behaviours())
			{
				if (behaviour.gameObject.activeSelf)
				{
					Call(behaviour, "Update");
				}
			}
			foreach (var coroutine in coroutines.ToArray())
			{
				if (coroutine.resumeAt <= time)
				{
					coroutines.Remove(coroutine);
					StartCoroutine(coroutine.routine);
				}
			}
		}

		// Runs the routine up to its next yield, as StartCoroutine and each resume do.
		internal static void StartCoroutine(IEnumerator routine)
		{
			if (routine.MoveNext())
			{
				coroutines.Add((routine, time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
			}
		}

		static MonoBehaviour[] Behaviours()
		{
			return objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToArray();
		}

		static void Call(MonoBehaviour behaviour, string method)
		{
			behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(behaviour, null);
		}
	}
}
