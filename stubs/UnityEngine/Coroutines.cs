// Stand-in for Unity's yield instructions and AsyncOperation (engine not available): Host
// resumes a coroutine when what it yielded is over.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal readonly MonoBehaviour owner;
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal readonly IEnumerator Root;
		internal readonly string MethodName;
		internal object wait;
		internal int waitFrame;
		internal float until;
		internal bool done;
		internal Coroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			this.owner = owner; Root = routine; MethodName = methodName;
			stack.Push(routine);
		}
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class WaitForEndOfFrame : YieldInstruction { }
	public sealed class WaitForFixedUpdate : YieldInstruction { }

	public abstract class CustomYieldInstruction : IEnumerator
	{
		public abstract bool keepWaiting { get; }
		public object Current { get { return null; } }
		public bool MoveNext() { return keepWaiting; }
		public virtual void Reset() { }
	}

	public class WaitForSecondsRealtime : CustomYieldInstruction
	{
		public float waitTime { get; set; }
		float until = -1f;
		public WaitForSecondsRealtime(float time) { waitTime = time; }
		public override bool keepWaiting
		{
			get
			{
				if (until < 0) until = Time.realtimeSinceStartup + waitTime;
				bool wait = Time.realtimeSinceStartup < until - 1e-5f;
				if (!wait) until = -1f;
				return wait;
			}
		}
	}

	public sealed class WaitUntil : CustomYieldInstruction
	{
		readonly Func<bool> predicate;
		public WaitUntil(Func<bool> predicate) { this.predicate = predicate; }
		public override bool keepWaiting { get { return !predicate(); } }
	}

	public sealed class WaitWhile : CustomYieldInstruction
	{
		readonly Func<bool> predicate;
		public WaitWhile(Func<bool> predicate) { this.predicate = predicate; }
		public override bool keepWaiting { get { return predicate(); } }
	}

	/// <summary>A scene loading in the background: progress rises over frames, holds at 0.9 while
	/// allowSceneActivation is false, and the scene is switched to once it is allowed.</summary>
	public class AsyncOperation : YieldInstruction
	{
		internal int sceneIndex = -1;
		bool requested;
		public bool isDone { get; private set; }
		public float progress { get; private set; }
		public int priority { get; set; }
		public bool allowSceneActivation { get; set; } = true;

		internal void Step()
		{
			if (isDone || requested) return;
			progress = Mathf.Min(0.9f, progress + 0.3f);
			if (progress >= 0.9f && allowSceneActivation)
			{
				requested = true;
				Host.RequestLoad(sceneIndex, this);
			}
		}

		internal void Finish()
		{
			progress = 1f;
			isDone = true;
			Host.loads.Remove(this);
		}
	}
}
