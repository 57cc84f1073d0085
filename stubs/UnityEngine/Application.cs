/*
 * Stand-in for the Unity engine, a host that is not here: level loading and quitting, and the frame
 * loop that the example drives (Start, Update, coroutines, then what was destroyed or loaded).
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Each frame runs Start for unstarted running behaviours, then Update, then due coroutines,
	/// then due destroys; a level load asked for inside a frame waits for its end, then wipes all
	/// objects, routines and pending destroys.
	/// </summary>
	public static class Application
	{
		// The builders of the scenes, by level name.
		public static Dictionary<string, Action> levels = new Dictionary<string, Action>();
		public static bool quitting;

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public int frame;
			public double resumeAt;
		}

		static List<Routine> routines = new List<Routine>();
		static List<KeyValuePair<double, Object>> doomed = new List<KeyValuePair<double, Object>>();
		static double time;
		static int frame;
		static bool inFrame;
		static string nextLevel;

		// Within a frame the level changes at its end, else at once.
		public static void LoadLevel(string name)
		{
			nextLevel = name;
			if (!inFrame)
				ChangeLevel();
		}

		public static void Quit()
		{
			Console.WriteLine("-- quit --");
			quitting = true;
		}

		public static void RunFrame(float deltaTime)
		{
			inFrame = true;
			Time.deltaTime = deltaTime;
			time += deltaTime;
			frame++;
			foreach (MonoBehaviour behaviour in Behaviours())
			{
				if (!behaviour.started && Runs(behaviour))
				{
					behaviour.started = true;
					Call(behaviour, "Start");
				}
			}
			foreach (MonoBehaviour behaviour in Behaviours())
			{
				if (behaviour.started && Runs(behaviour))
					Call(behaviour, "Update");
			}
			foreach (Routine routine in routines.ToArray())
			{
				// Routines stop only when their owner is destroyed, while Unity also stops them
				// when its object is deactivated.
				if (routine.owner.destroyed)
					routines.Remove(routine);
				else if (frame > routine.frame && time >= routine.resumeAt - 1e-6)
					Step(routine);
			}
			foreach (KeyValuePair<double, Object> item in doomed.ToArray())
			{
				if (item.Key <= time + 1e-6)
				{
					doomed.Remove(item);
					item.Value.Remove();
				}
			}
			inFrame = false;
			if (nextLevel != null)
				ChangeLevel();
		}

		static List<MonoBehaviour> Behaviours()
		{
			return GameObject.all.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
		}

		static bool Runs(MonoBehaviour behaviour)
		{
			return !behaviour.destroyed && behaviour.enabled && behaviour.gameObject.activeInHierarchy;
		}

		static void Call(MonoBehaviour behaviour, string method)
		{
			MethodInfo info = behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (info != null)
				info.Invoke(behaviour, null);
		}

		// Runs the routine at once up to its first yield.
		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
		{
			Routine routine = new Routine();
			routine.owner = owner;
			routine.body = body;
			routines.Add(routine);
			Step(routine);
		}

		static void Step(Routine routine)
		{
			if (!routine.body.MoveNext())
			{
				routines.Remove(routine);
				return;
			}
			WaitForSeconds wait = routine.body.Current as WaitForSeconds;
			routine.frame = frame;
			routine.resumeAt = time + (wait == null ? 0 : wait.seconds);
		}

		internal static void DestroyLater(Object obj, float t)
		{
			doomed.Add(new KeyValuePair<double, Object>(time + t, obj));
		}

		static void ChangeLevel()
		{
			string name = nextLevel;
			nextLevel = null;
			foreach (GameObject o in GameObject.all.ToArray())
				o.Remove();
			routines.Clear();
			doomed.Clear();
			Console.WriteLine("-- level " + name + " --");
			levels[name]();
		}
	}
}
