// Stands in for the Unity engine, which no registry serves: MonoBehaviour with Invoke,
// InvokeRepeating, CancelInvoke and coroutines by name, all on the simulated time of EngineHost.
using System.Collections;

namespace UnityEngine {

	public class MonoBehaviour : Behaviour {
		internal bool awoken;
		internal bool started;

		public void Invoke(string methodName, float time) {
			EngineHost.invocations.Add(new EngineHost.Invocation { owner = this, method = methodName, due = Time.time + time, repeat = -1f });
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate) {
			EngineHost.invocations.Add(new EngineHost.Invocation { owner = this, method = methodName, due = Time.time + time, repeat = repeatRate });
		}

		public void CancelInvoke() {
			EngineHost.invocations.RemoveAll(call => call.owner == this);
		}

		public void CancelInvoke(string methodName) {
			EngineHost.invocations.RemoveAll(call => call.owner == this && call.method == methodName);
		}

		public Coroutine StartCoroutine(string methodName) {
			return EngineHost.StartRoutine(this, methodName, (IEnumerator)EngineHost.Call(this, methodName));
		}

		public Coroutine StartCoroutine(IEnumerator routine) {
			return EngineHost.StartRoutine(this, null, routine);
		}

		public void StopCoroutine(string methodName) {
			EngineHost.routines.RemoveAll(routine => routine.owner == this && routine.method == methodName);
		}
	}

	/// <summary>
	/// Unity's Coroutine is sealed and derives from YieldInstruction; this one is unsealed and has
	/// no base but object.
	/// </summary>
	public class Coroutine {
		internal MonoBehaviour owner;
		internal string method;
		internal IEnumerator body;
		internal float resumeAt;
		internal int frame;
	}

	/// <summary>
	/// Unlike Unity's WaitForSeconds, which derives from YieldInstruction, this class derives only
	/// from object.
	/// </summary>
	public sealed class WaitForSeconds {
		internal readonly float seconds;

		public WaitForSeconds(float seconds) {
			this.seconds = seconds;
		}
	}

	public static class Time {
		public static float time {
			get { return (float)EngineHost.time; }
		}

		public static float deltaTime {
			get { return EngineHost.deltaTime; }
		}
	}
}
