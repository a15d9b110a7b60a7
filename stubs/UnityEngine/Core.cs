// Stand-in for the Unity engine (not rebuilt): objects, components, the loaded scene and the frame
// step, as the game's scripts rely on them. Host is the part that the engine's own loop plays.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name { get; set; }
		internal bool destroyed;

		/// <summary>False for null and for a destroyed object, as in Unity.</summary>
		public static implicit operator bool(Object o) => (object)o != null && !o.destroyed;

		/// <summary>Copies the object with its children and components; references inside the copied
		/// hierarchy are pointed at the copies, and the copy's behaviours are awoken.</summary>
		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
		{
			var map = new Dictionary<Object, Object>();
			var copy = Copy(original, null, map);
			copy.name = original.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (var b in map.Values.OfType<MonoBehaviour>())
				foreach (var f in b.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)) {
					var v = f.GetValue(b);
					if (v is Object o && map.TryGetValue(o, out var n))
						f.SetValue(b, n);
					else if (v is Object[] a) {
						a = (Object[])a.Clone();
						for (int i = 0; i < a.Length; i++)
							if ((object)a[i] != null && map.TryGetValue(a[i], out n)) a[i] = n;
						f.SetValue(b, a);
					}
				}
			Host.Wake(copy);
			return copy;
		}

		static GameObject Copy(GameObject o, Transform parent, Dictionary<Object, Object> map)
		{
			var c = new GameObject(o.name) { tag = o.tag, activeSelf = o.activeSelf };
			if (parent) c.transform.Attach(parent);
			c.transform.localPosition = o.transform.localPosition;
			c.transform.localRotation = o.transform.localRotation;
			c.transform.localScale = o.transform.localScale;
			map[o] = c;
			map[o.transform] = c.transform;
			foreach (var k in o.components.Where(k => !(k is Transform))) {
				var n = k.Copy(c);
				map[k] = n;
				c.components.Add(n);
				if (n is MonoBehaviour b) Host.behaviours.Add(b);
			}
			foreach (var t in o.transform.children.ToList()) Copy(t.gameObject, c.transform, map);
			return c;
		}

		public static void Destroy(Object o)
		{
			if (!o) return;
			if (o is Component k) {
				k.destroyed = true;
				k.gameObject.components.Remove(k);
				return;
			}
			var g = (GameObject)o;
			Host.Kill(g);
			g.transform.Attach(null);
		}

		/// <summary>The first one on an object active in the hierarchy.</summary>
		public static T FindObjectOfType<T>() where T : Component => Host.All().Select(g => g.GetComponent<T>()).FirstOrDefault(c => c != null);
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		public string tag { get; set; } = "Untagged";
		public bool activeSelf { get; internal set; } = true;
		public Transform transform { get; }

		/// <summary>Joins the loaded scene as a root object.</summary>
		public GameObject(string name = "New Game Object")
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			Host.roots.Add(this);
		}

		public GameObject gameObject => this;
		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			activeSelf = value;
			if (value) Host.Wake(this);
		}

		/// <summary>Null when the object has none; never creates one.</summary>
		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

		/// <summary>Awake runs at once when the object is active, else when it is first activated.</summary>
		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T { gameObject = this };
			components.Add(c);
			if (c is MonoBehaviour b) Host.behaviours.Add(b);
			Host.Wake(this);
			return c;
		}

		/// <summary>Calls the method, private too, on each behaviour of this object that has it.</summary>
		public void SendMessage(string methodName, object value)
		{
			foreach (var b in components.OfType<MonoBehaviour>().ToList())
				if (b) b.Call(methodName, value);
		}

		public static GameObject Find(string name) => Host.All().FirstOrDefault(g => g.name == name);
		public static GameObject FindGameObjectWithTag(string tag) => Host.All().FirstOrDefault(g => g.tag == tag);
		public static GameObject FindWithTag(string tag) => FindGameObjectWithTag(tag);
		public static GameObject[] FindGameObjectsWithTag(string tag) => Host.All().Where(g => g.tag == tag).ToArray();
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

		/// <summary>This object's and its active descendants' components.</summary>
		public T[] GetComponentsInChildren<T>() where T : Component =>
			Host.Walk(gameObject).Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToArray();

		internal virtual Component Copy(GameObject to)
		{
			var c = (Component)MemberwiseClone();
			c.gameObject = to;
			return c;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		/// <summary>Runs the method, private too, once after that much scaled game time.</summary>
		public void Invoke(string methodName, float time) => Host.invokes.Add((this, methodName, Host.now + time));

		public static void print(object message) => Debug.Log(message);

		internal void Call(string method, params object[] args)
		{
			var m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			m?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : args, null);
		}

		internal override Component Copy(GameObject to)
		{
			var c = (MonoBehaviour)base.Copy(to);
			c.awoken = c.started = false;
			return c;
		}
	}

	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;
		public Vector3 localPosition { get; set; }
		public Quaternion localRotation { get; set; } = Quaternion.identity;
		public Vector3 localScale { get; set; } = Vector3.one;

		/// <summary>Setting it keeps the world position and rotation.</summary>
		public Transform parent {
			get => parentTransform;
			set {
				var p = position;
				var r = rotation;
				Attach(value);
				position = p;
				rotation = r;
			}
		}

		internal void Attach(Transform value)
		{
			if (parentTransform != null) parentTransform.children.Remove(this);
			else Host.roots.Remove(gameObject);
			parentTransform = value;
			if (value != null) value.children.Add(this);
			else if (!destroyed) Host.roots.Add(gameObject);
		}

		Vector3 lossyScale => parentTransform ? Vector3.Scale(parentTransform.lossyScale, localScale) : localScale;

		public Vector3 position {
			get => parentTransform ? parentTransform.rotation * Vector3.Scale(parentTransform.lossyScale, localPosition) + parentTransform.position : localPosition;
			set {
				if (!parentTransform) { localPosition = value; return; }
				var s = parentTransform.lossyScale;
				var p = Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position);
				localPosition = new Vector3(p.x / s.x, p.y / s.y, p.z / s.z);
			}
		}

		public Quaternion rotation {
			get => parentTransform ? parentTransform.rotation * localRotation : localRotation;
			set => localRotation = parentTransform ? Quaternion.Inverse(parentTransform.rotation) * value : value;
		}

		public Vector3 eulerAngles {
			get => rotation.eulerAngles;
			set => rotation = Quaternion.Euler(value.x, value.y, value.z);
		}

		/// <summary>Moves along the object's own axes.</summary>
		public void Translate(Vector3 translation) => position += rotation * translation;

		public void LookAt(Transform target) => LookAt(target.position);

		/// <summary>Turns the forward axis to the point, the up axis kept towards world up.</summary>
		public void LookAt(Vector3 worldPosition)
		{
			var d = worldPosition - position;
			if (d.magnitude == 0) return;
			rotation = Quaternion.Euler(-(float)Math.Asin(d.y / d.magnitude) * Mathf.Rad2Deg, (float)Math.Atan2(d.x, d.z) * Mathf.Rad2Deg, 0);
		}
	}

	/// <summary>
	/// The host's part, which Unity's player loop plays: the scenes in build order, the loaded
	/// scene's objects, the frame step and the pending Invokes.
	/// </summary>
	public static class Host
	{
		static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
		internal static readonly List<GameObject> roots = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<(MonoBehaviour target, string method, double due)> invokes = new List<(MonoBehaviour, string, double)>();
		internal static double now;
		internal static int loaded = -1, pending = -1;

		/// <summary>Adds a scene to the build order, with the code that creates its objects.</summary>
		public static void Register(string name, Action build) => scenes.Add((name, build));

		internal static int IndexOf(string name) => scenes.FindIndex(s => s.name == name);
		internal static string NameOf(int index) => index < 0 ? "" : scenes[index].name;

		/// <summary>One frame: a pending scene load, Start before the first Update of each active
		/// behaviour, Update, then the Invokes that came due.</summary>
		public static void Step(float seconds = 0.02f)
		{
			if (pending >= 0) {
				Unload();
				loaded = pending;
				pending = -1;
				scenes[loaded].build();
			}
			Time.deltaTime = seconds * Time.timeScale;
			now += Time.deltaTime;
			foreach (var b in Live())
				if (On(b) && !b.started) {
					b.started = true;
					b.Call("Start");
				}
			foreach (var b in Live())
				if (On(b) && b.started) b.Call("Update");
			foreach (var i in invokes.Where(i => i.due <= now).ToList()) {
				invokes.Remove(i);
				if (i.target) i.target.Call(i.method);
			}
		}

		/// <summary>Steps frames for that many seconds of real time.</summary>
		public static void Run(float seconds, float step = 0.02f)
		{
			for (float t = 0; t < seconds; t += step) Step(step);
		}

		/// <summary>Clears the scene, the saved prefs and the engine's settings between runs.</summary>
		public static void Reset()
		{
			Unload();
			loaded = pending = -1;
			now = 0;
			Time.timeScale = 1;
			PlayerPrefs.DeleteAll();
			Input.axes.Clear();
			RenderSettings.skybox = null;
			Advertisements.Advertisement.isInitialized = false;
		}

		static bool On(MonoBehaviour b) => b && b.enabled && b.gameObject.activeInHierarchy;

		static List<MonoBehaviour> Live()
		{
			behaviours.RemoveAll(b => !b);
			return behaviours.Where(On).ToList();
		}

		static void Unload()
		{
			foreach (var g in roots.ToList()) Kill(g);
			roots.Clear();
			behaviours.Clear();
			invokes.Clear();
		}

		/// <summary>Each awoken behaviour's OnDestroy runs, then the object and its children are gone.</summary>
		internal static void Kill(GameObject g)
		{
			foreach (var x in Walk(g)) {
				foreach (var b in x.components.OfType<MonoBehaviour>().Where(b => b && b.awoken).ToList()) b.Call("OnDestroy");
				x.destroyed = true;
				x.components.ForEach(c => c.destroyed = true);
			}
		}

		internal static IEnumerable<GameObject> Walk(GameObject g) => new[] { g }.Concat(g.transform.children.ToList().SelectMany(t => Walk(t.gameObject)));

		/// <summary>The loaded scene's objects that are active in the hierarchy.</summary>
		internal static IEnumerable<GameObject> All() => roots.ToList().SelectMany(Walk).Where(g => g.activeInHierarchy);

		internal static void Wake(GameObject g)
		{
			if (!g.activeInHierarchy) return;
			foreach (var b in g.components.OfType<MonoBehaviour>().ToList())
				if (!b.awoken) {
					b.awoken = true;
					b.Call("Awake");
				}
			foreach (var t in g.transform.children.ToList()) Wake(t.gameObject);
		}
	}
}
