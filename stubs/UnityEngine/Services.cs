// Stand-in for the Unity engine's services and built-in components (not rebuilt: no rendering,
// physics or sound): time, input, log, saved prefs, scene loading, UI, and Unity Ads, which plays
// every video through.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1;

		/// <summary>The last step times timeScale.</summary>
		public static float deltaTime { get; internal set; }
	}

	public static class Input
	{
		internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out var v) ? v : 0;

		/// <summary>The host's touch screen: sets an axis until it is set again.</summary>
		public static void SetAxis(string axisName, float value) => axes[axisName] = value;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
		public static void LogError(object message) => Console.WriteLine("Error: " + message);
	}

	/// <summary>Saved prefs, kept in memory.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();
		public static int GetInt(string key, int defaultValue = 0) => prefs.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
		public static string GetString(string key, string defaultValue = "") => prefs.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
		public static void SetInt(string key, int value) => prefs[key] = value;
		public static void SetString(string key, string value) => prefs[key] = value;
		public static bool HasKey(string key) => prefs.ContainsKey(key);
		public static void DeleteAll() => prefs.Clear();
	}

	public static class Application
	{
		public static int loadedLevel => Host.loaded;
		public static string loadedLevelName => Host.NameOf(Host.loaded);

		/// <summary>Takes effect at the next frame step.</summary>
		public static void LoadLevel(int index) => Host.pending = index;
	}

	public static class RenderSettings
	{
		public static Material skybox;
	}

	public class Material : Object
	{
		public Texture mainTexture;
		internal Material Copy() => (Material)MemberwiseClone();
	}

	public class Texture : Object
	{
	}

	public class Renderer : Component
	{
		Material[] shared = { new Material() };
		public Bounds bounds;
		public Material material { get => shared[0]; set => shared[0] = value; }

		/// <summary>A copy: a change takes effect when it is assigned back.</summary>
		public Material[] materials { get => (Material[])shared.Clone(); set => shared = (Material[])value.Clone(); }

		/// <summary>A copied object gets copies of the materials, so painting it leaves the original.</summary>
		internal override Component Copy(GameObject to)
		{
			var c = (Renderer)base.Copy(to);
			c.shared = shared.Select(m => m?.Copy()).ToArray();
			return c;
		}
	}

	public class MeshRenderer : Renderer { }
	public class TrailRenderer : Renderer { }
	public class ParticleRenderer : Renderer { }
	public class ParticleSystemRenderer : Renderer { }

	public class Rigidbody : Component
	{
		public bool isKinematic;
	}

	public class Collider : Component { }

	public class Collision
	{
		public Collision(GameObject gameObject) => this.gameObject = gameObject;
		public GameObject gameObject { get; }
	}

	public class AudioSource : Behaviour
	{
		public bool mute, loop;
	}

	public class Animation : Behaviour
	{
		string playing;
		public void CrossFade(string animation) => playing = animation;

		public bool Play(string animation)
		{
			playing = animation;
			return true;
		}

		public bool IsPlaying(string name) => playing == name;
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute(string header) { }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute { }

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute { }

	[AttributeUsage(AttributeTargets.Class)]
	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		/// <summary>Takes effect at the next frame step.</summary>
		public static void LoadScene(string sceneName) => Host.pending = Host.IndexOf(sceneName);
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text;
	}

	public class Button : Behaviour
	{
		public bool interactable = true;
	}
}

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	/// <summary>Unity Ads (an ad service, not rebuilt): every video plays through at once.</summary>
	public static class Advertisement
	{
		public static bool isInitialized { get; internal set; }
		public static void Initialize(string gameId, bool testMode) => isInitialized = true;
		public static bool IsReady(string placementId) => isInitialized;

		public static void Show(string placementId, ShowOptions showOptions)
		{
			Debug.Log("Ad video played: " + placementId);
			showOptions.resultCallback?.Invoke(ShowResult.Finished);
		}
	}
}
