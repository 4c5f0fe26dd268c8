// Stand-in for Unity's MonoBehaviour and its player loop: RunFrame is one frame of the engine.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class MonoBehaviour : Component
	{
		class Routine
		{
			public MonoBehaviour Owner;
			public IEnumerator Steps;
			public float Until;
			public int Frame;
			public bool EndOfFrame;
		}

		static readonly List<Routine> routines = new List<Routine>();
		static int frame;
		bool started;

		/// <summary>
		/// Returns nothing and runs even on an inactive object here; Unity returns a Coroutine and
		/// refuses inactive objects.
		/// </summary>
		public void StartCoroutine(IEnumerator steps)
		{
			Step(new Routine { Owner = this, Steps = steps });
		}

		static void Step(Routine r)
		{
			routines.Remove(r);
			if (!r.Steps.MoveNext()) return;
			r.Frame = frame;
			r.EndOfFrame = r.Steps.Current is WaitForEndOfFrame;
			r.Until = r.Steps.Current is WaitForSeconds wait ? Time.time + wait.Seconds : 0;
			routines.Add(r);
		}

		public static void RunFrame(float deltaTime)
		{
			frame++;
			Time.deltaTime = deltaTime * Time.timeScale;
			Time.time += Time.deltaTime;
			MonoBehaviour[] live = GameObject.All.Where(go => go.activeInHierarchy).SelectMany(go => go.GetComponents<MonoBehaviour>()).ToArray();
			foreach (MonoBehaviour b in live.Where(b => !b.started && b))
			{
				b.started = true;
				b.Call("Start");
			}
			foreach (MonoBehaviour b in live.Where(b => b && b.gameObject.activeInHierarchy)) b.Call("Update");
			Resume(r => !r.EndOfFrame && r.Frame < frame && Time.time >= r.Until);
			Resume(r => r.EndOfFrame);
		}

		static void Resume(System.Func<Routine, bool> due)
		{
			foreach (Routine r in routines.ToArray())
			{
				if (!r.Owner || !r.Owner.gameObject.activeInHierarchy) routines.Remove(r);
				else if (due(r)) Step(r);
			}
		}

		void Call(string method)
		{
			GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
		}
	}
}
