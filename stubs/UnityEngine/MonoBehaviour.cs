// Stand-in for the engine's Behaviour and MonoBehaviour: enabling, coroutines and Invoke by
// method name, and the yield instructions that coroutines wait on.
using System;
using System.Collections;

namespace UnityEngine {

	public class Behaviour : Component {
		bool isEnabled = true;
		internal bool awoken, onEnableSent, started;

		public bool enabled {
			get { return isEnabled; }
			set {
				if (isEnabled == value)
					return;
				isEnabled = value;
				if (value)
					EngineHost.Wake (this);
				else
					EngineHost.Sleep (this);
			}
		}
	}

	public class MonoBehaviour : Behaviour {
		public Coroutine StartCoroutine (IEnumerator routine) { return EngineHost.StartCoroutine (this, routine); }

		public void StopAllCoroutines () { EngineHost.coroutines.RemoveAll (c => c.owner == this); }

		public void Invoke (string methodName, float time) { EngineHost.Schedule (this, methodName, time, -1); }

		/// <summary>
		/// A repeatRate of zero or less is accepted here, unlike Unity, which throws; zero fires
		/// every frame, a negative rate fires once.
		/// </summary>
		public void InvokeRepeating (string methodName, float time, float repeatRate) { EngineHost.Schedule (this, methodName, time, repeatRate); }

		public void CancelInvoke (string methodName) { EngineHost.invocations.RemoveAll (i => i.owner == this && i.method == methodName); }
	}

	public class YieldInstruction { }

	public sealed class Coroutine : YieldInstruction {
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal object waitingOn;
		internal double resumeTime;
		internal int resumeFrame;
		internal bool done;
	}

	/// <summary>Waits the given seconds of scaled time.</summary>
	public sealed class WaitForSeconds : YieldInstruction {
		internal readonly float seconds;

		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	/// <summary>A wait that the coroutine runner checks each frame until keepWaiting turns false.</summary>
	public abstract class CustomYieldInstruction : IEnumerator {
		public abstract bool keepWaiting { get; }
		public object Current { get { return null; } }
		public bool MoveNext () { return keepWaiting; }
		public void Reset () { }
	}

	public class WaitForSecondsRealtime : CustomYieldInstruction {
		readonly double until;

		/// <summary>
		/// Counts host frame seconds, not the wall clock Unity reads.
		/// </summary>
		public WaitForSecondsRealtime (float time) { until = EngineHost.realtime + time; }

		public override bool keepWaiting { get { return EngineHost.realtime < until - 1e-6; } }
	}

	public sealed class WaitUntil : CustomYieldInstruction {
		readonly Func<bool> predicate;

		public WaitUntil (Func<bool> predicate) { this.predicate = predicate; }

		public override bool keepWaiting { get { return !predicate (); } }
	}

	public sealed class WaitWhile : CustomYieldInstruction {
		readonly Func<bool> predicate;

		public WaitWhile (Func<bool> predicate) { this.predicate = predicate; }

		public override bool keepWaiting { get { return predicate (); } }
	}
}
