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

	public abstract class CustomYieldInstruction : IEnumerator
	{
		public abstract bool keepWaiting { get; }
		public object Current { get { return null; } }
		public bool MoveNext() { return keepWaiting; }
		public virtual void Reset() { }
	}

	/// <summary>A scene loading in the background: progress rises over frames, holds at 0.9 while
	/// allowSceneActivation is false, and the scene is switched to once it is allowed.</summary>
	public class AsyncOperation : YieldInstruction
	{
		internal int sceneIndex = -1;
		bool requested;
		public bool isDone { get; private set; }
		public float progress { get; private set; }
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
