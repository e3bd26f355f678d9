// Stand-in for the Unity engine (UnityEngine, its UI, SceneManagement and Advertisements parts): not the engine, only what the game's scripts call.
using System;
using System.Reflection;
using System.Threading;

namespace UnityEngine
{
	public class GameObject
	{
		public bool activeSelf { get; private set; } = true;

		public void SetActive (bool value)
		{
			activeSelf = value;
		}
	}

	public class MonoBehaviour
	{
		public GameObject gameObject { get; } = new GameObject ();

		public void SendMessage (string methodName)
		{
			GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke (this, null);
		}

		public void Invoke (string methodName, float time)
		{
			// The method runs on a background thread after the delay, whereas Unity calls it on
			// the main thread in a later frame.
			new Thread (() => {
				Thread.Sleep ((int)(time * 1000));
				SendMessage (methodName);
			}) { IsBackground = true }.Start ();
		}
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.WriteLine (message);
		}
	}

	public static class Random
	{
		public static int Range (int min, int max)
		{
			return System.Random.Shared.Next (min, max);
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public int buildIndex;
	}

	public static class SceneManager
	{
		static Scene active;

		public static Scene GetActiveScene ()
		{
			return active;
		}

		public static void LoadScene (int sceneBuildIndex)
		{
			// Only the index changes; unlike Unity, no scene is loaded and no objects are
			// replaced.
			active.buildIndex = sceneBuildIndex;
		}
	}
}

namespace UnityEngine.UI
{
	public class Text
	{
		public string text;
	}
}

namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		public static bool hasAds = true;
		static string gameId;

		public static void Initialize (string gameId)
		{
			Advertisement.gameId = gameId;
		}

		public static bool IsReady ()
		{
			return hasAds && gameId != null;
		}

		public static void Show ()
		{
			if (IsReady ()) {
				Console.WriteLine ("Unity Ads video " + gameId + " shown");
			}
		}
	}
}
