// Plain stand-in for the Unity engine (not Unity's code): the frame loop, scene loading, game time and
// coroutines. The host registers a scene builder and runs frames; nothing is rendered or simulated.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>The host-facing part: runs frames and builds scenes through the registered builder.</summary>
	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Object> destroyQueue = new List<Object>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static bool creatingAsset;
		static readonly List<GameObject> sleeping = new List<GameObject>();
		static bool building;
		static string sceneToLoad;
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		/// <summary>Builds the named scene's objects; called by Application.LoadLevel.</summary>
		public static Action<string> SceneBuilder;

		public static int frameCount { get; private set; }

		/// <summary>Builds objects as one scene: Awake runs for all of them once the builder is done.</summary>
		public static void Build(Action builder)
		{
			building = true;
			try
			{
				builder();
			}
			finally
			{
				building = false;
			}
			GameObject[] waiting = sleeping.ToArray();
			sleeping.Clear();
			foreach (GameObject go in waiting) Wake(go);
		}

		public static void LoadScene(string name)
		{
			Build(() => SceneBuilder(name));
		}

		/// <summary>The window gains or loses focus: every active object's scripts get OnApplicationFocus.</summary>
		public static void Focus(bool focused)
		{
			foreach (GameObject go in objects.ToArray())
				if (go.activeInHierarchy) Send(go, "OnApplicationFocus", focused);
		}

		internal static void RequestLoad(string name)
		{
			sceneToLoad = name;
		}

		/// <summary>Drops every object, queued call and setting, as a fresh start of the program.</summary>
		public static void Reset()
		{
			foreach (GameObject go in objects.ToArray()) MarkDestroyed(go);
			objects.Clear();
			destroyQueue.Clear();
			coroutines.Clear();
			sleeping.Clear();
			sceneToLoad = null;
			frameCount = 0;
			Time.Reset();
			Input.Reset();
			PlayerPrefs.Reset();
			Application.isQuitting = false;
		}

		/// <summary>One frame: Start, FixedUpdate, Update, coroutines, LateUpdate, end of frame.</summary>
		public static void RunFrame()
		{
			frameCount++;
			Time.Advance();
			foreach (Behaviour b in Running())
			{
				if (!b.started)
				{
					b.started = true;
					Call(b, "Start");
				}
			}
			Message("FixedUpdate");
			Message("Update");
			StepCoroutines(false);
			Message("LateUpdate");
			StepCoroutines(true);
			Input.EndFrame();
			foreach (Object o in destroyQueue.ToArray()) Remove(o);
			destroyQueue.Clear();
			if (sceneToLoad != null)
			{
				string name = sceneToLoad;
				sceneToLoad = null;
				foreach (GameObject go in objects.ToArray())
					if (go.transform.parent == null && !go.keptOnLoad) Remove(go);
				LoadScene(name);
			}
		}

		static List<Behaviour> Running()
		{
			var list = new List<Behaviour>();
			foreach (GameObject go in objects.ToArray())
			{
				if (!go.activeInHierarchy) continue;
				foreach (Component c in go.components.ToArray())
					if (c is Behaviour b && b.enabled && b.awoken && !b.destroyed) list.Add(b);
			}
			return list;
		}

		static void Message(string method)
		{
			foreach (Behaviour b in Running())
				if (b.enabled && !b.destroyed && b.gameObject.activeInHierarchy && b.started) Call(b, method);
		}

		static void StepCoroutines(bool endOfFrame)
		{
			foreach (Coroutine co in coroutines.ToArray())
			{
				if (co.owner.destroyed || !co.owner.gameObject.activeInHierarchy)
					coroutines.Remove(co);
				else if (co.Due(endOfFrame))
					co.Step();
			}
		}

		/// <summary>Awake for every script of an active object and its active children, once.</summary>
		internal static void Wake(GameObject go)
		{
			if (go.isAsset || !go.activeInHierarchy) return;
			if (building)
			{
				sleeping.Add(go);
				return;
			}
			foreach (Component c in go.components.ToArray())
			{
				if (c.awoken) continue;
				c.awoken = true;
				if (c is MonoBehaviour) Call(c, "Awake");
			}
			foreach (Transform child in go.transform.children.ToArray())
				Wake(child.gameObject);
		}

		static void Remove(Object o)
		{
			if (o is GameObject go)
			{
				go.transform.SetParentRaw(null);
				MarkDestroyed(go);
			}
			else if (o is Component c)
			{
				c.gameObject.components.Remove(c);
				c.destroyed = true;
			}
		}

		static void MarkDestroyed(GameObject go)
		{
			go.destroyed = true;
			objects.Remove(go);
			foreach (Component c in go.components) c.destroyed = true;
			foreach (Transform child in go.transform.children.ToArray())
				MarkDestroyed(child.gameObject);
		}

		static MethodInfo Find(Type type, string name)
		{
			if (methods.TryGetValue((type, name), out MethodInfo found)) return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length <= 1) found = m;
			return methods[(type, name)] = found;
		}

		internal static bool Call(Component c, string name, object arg = null)
		{
			MethodInfo m = Find(c.GetType(), name);
			if (m == null) return false;
			try
			{
				m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { arg });
			}
			catch (TargetInvocationException e)
			{
				Debug.LogError(e.InnerException.GetType().Name + ": " + e.InnerException.Message + " in " + c.GetType().Name + "." + name + Environment.NewLine + e.InnerException.StackTrace);
			}
			return true;
		}

		/// <summary>Sends to every script of the object; false when none has the method.</summary>
		internal static bool Send(GameObject go, string name, object arg)
		{
			bool any = false;
			foreach (Component c in go.components.ToArray())
				if (c is MonoBehaviour && !c.destroyed) any |= Call(c, name, arg);
			return any;
		}
	}

	public static class Time
	{
		const float step = 0.02f;
		static double now;

		public static float timeScale = 1f;
		public static float time { get { return (float)now; } }
		public static float deltaTime { get; private set; }

		internal static void Advance()
		{
			deltaTime = step * timeScale;
			now += deltaTime;
		}

		internal static void Reset()
		{
			now = 0;
			deltaTime = 0;
			timeScale = 1f;
		}
	}

	public static class Application
	{
		/// <summary>Set by Quit; the host reads it and ends.</summary>
		public static bool isQuitting;

		/// <summary>At the end of the frame every root not kept by DontDestroyOnLoad goes, then the scene is built.</summary>
		public static void LoadLevel(string name)
		{
			Engine.RequestLoad(name);
		}

		public static void Quit()
		{
			isQuitting = true;
		}

		public static void OpenURL(string url)
		{
			Console.WriteLine("open url: " + url);
		}
	}

	public class YieldInstruction
	{
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public sealed class WaitForEndOfFrame : YieldInstruction
	{
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		object waitingFor;
		float resumeAt;
		int resumeFrame;

		internal bool Due(bool endOfFrame)
		{
			if (waitingFor is WaitForEndOfFrame) return endOfFrame;
			if (endOfFrame) return false;
			if (waitingFor is WaitForSeconds) return Time.time >= resumeAt;
			return Engine.frameCount >= resumeFrame;
		}

		internal void Step()
		{
			Engine.coroutines.Remove(this);
			try
			{
				if (!routine.MoveNext()) return;
			}
			catch (Exception e)
			{
				Debug.LogError(e.GetType().Name + ": " + e.Message + " in a coroutine of " + owner.GetType().Name + Environment.NewLine + e.StackTrace);
				return;
			}
			waitingFor = routine.Current;
			if (waitingFor is WaitForSeconds w) resumeAt = Time.time + w.seconds - 0.0001f;
			resumeFrame = Engine.frameCount + 1;
			Engine.coroutines.Add(this);
		}
	}
}
