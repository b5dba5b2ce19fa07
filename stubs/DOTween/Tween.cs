// Stand-in for DOTween (DG.Tweening), the tween engine (plugin not available): a small real tween
// engine on the engine stand-in's frames. As in DOTween, a tween plays by itself once created
// unless a sequence takes it over, captures its start value when it starts (after its delay),
// eases with OutQuad by default (sequences linearly), and is killed once complete.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
	public delegate void TweenCallback();

	public enum LoopType { Restart = 0, Yoyo = 1, Incremental = 2 }
	/// <summary>
	/// DOTween's RotateMode also has FastBeyond360 = 1, which this stub leaves out, so code that
	/// names it does not compile here.
	/// </summary>
	public enum RotateMode { Fast = 0, WorldAxisAdd = 2, LocalAxisAdd = 3 }
	public enum Ease
	{
		Unset, Linear, InSine, OutSine, InOutSine, InQuad, OutQuad, InOutQuad, InCubic, OutCubic, InOutCubic,
		InQuart, OutQuart, InOutQuart, InQuint, OutQuint, InOutQuint, InExpo, OutExpo, InOutExpo, InCirc, OutCirc, InOutCirc,
		InElastic, OutElastic, InOutElastic, InBack, OutBack, InOutBack, InBounce, OutBounce, InOutBounce,
		Flash, InFlash, OutFlash, InOutFlash, INTERNAL_Zero, INTERNAL_Custom
	}

	public abstract class Tween
	{
		public object target;
		public object id;
		public float timeScale = 1f;
		public bool isRelative;
		public TweenCallback onPlay, onRewind, onUpdate, onStepComplete, onComplete, onKill;
		internal TweenCallback onStart;
		internal float duration, delay, delayLeft, position;
		internal int loops = 1, completedLoops;
		internal LoopType loopType = LoopType.Restart;
		internal Ease ease = Ease.OutQuad;
		internal AnimationCurve easeCurve;
		internal bool ignoreTimeScale, autoKill = true, playing = true, started, complete, killed, backwards;
		internal Sequence owner;

		internal Tween() { DOTween.active.Add(this); }

		/// <summary>Length of one loop, and of all loops (infinite loops: no end).</summary>
		internal virtual float Duration { get { return duration; } }
		internal float FullDuration { get { return loops < 0 ? float.PositiveInfinity : Duration * loops; } }

		internal abstract void Startup();
		internal abstract void Apply(float easedTime, int loopIndex);

		internal void Tick(float dt)
		{
			if (!playing || killed || complete && !backwards) return;
			dt *= timeScale;
			if (backwards) { Goto(position - dt); return; }
			if (delayLeft > 0)
			{
				delayLeft -= dt;
				if (delayLeft > 0) return;
				dt = -delayLeft;
				delayLeft = 0;
			}
			Goto(position + dt);
		}

		internal void Goto(float pos)
		{
			if (killed) return;
			if (!started)
			{
				started = true;
				Startup();
				onStart?.Invoke();
				onPlay?.Invoke();
			}
			float full = FullDuration;
			pos = Mathf.Max(0, Mathf.Min(pos, full));
			position = pos;
			float d = Duration;
			int loop = d > 0 ? (int)(pos / d) : (loops < 0 ? 0 : Mathf.Max(0, loops - 1));
			bool done = !float.IsInfinity(full) && pos >= full;
			if (done) loop = Mathf.Max(0, loops - 1);
			float local = done ? d : pos - loop * d;
			float t = d > 0 ? local / d : 1f;
			if (loopType == LoopType.Yoyo && loop % 2 == 1) t = 1f - t;
			Apply(EaseValue(t), loop);
			onUpdate?.Invoke();
			while (completedLoops < loop) { completedLoops++; onStepComplete?.Invoke(); }
			if (backwards && pos <= 0) { playing = false; onRewind?.Invoke(); }
			if (done && !complete)
			{
				complete = true;
				playing = false;
				onStepComplete?.Invoke();
				onComplete?.Invoke();
				if (autoKill && owner == null) Kill(false);
			}
		}

		float EaseValue(float t)
		{
			if (easeCurve != null) return easeCurve.Evaluate(t);
			return DOTween.Evaluate(ease, t);
		}

		internal void Kill(bool completeFirst)
		{
			if (killed) return;
			if (completeFirst && !complete && !float.IsInfinity(FullDuration)) Goto(FullDuration);
			if (killed) return;
			killed = true;
			playing = false;
			DOTween.active.Remove(this);
			onKill?.Invoke();
		}
	}

	public class Tweener : Tween { internal override void Startup() { } internal override void Apply(float easedTime, int loopIndex) { } }

	/// <summary>A tween of one value between the getter's start and an end value.</summary>
	internal sealed class TweenerCore<T> : Tweener
	{
		readonly Func<T> getter;
		readonly Action<T> setter;
		readonly Func<T, T, float, T> lerp;
		readonly Func<T, T, T> add;
		readonly T endValue;
		T start, end;
		internal bool from;

		internal TweenerCore(Func<T> getter, Action<T> setter, T endValue, float duration, Func<T, T, float, T> lerp, Func<T, T, T> add)
		{
			this.getter = getter; this.setter = setter; this.endValue = endValue; this.duration = duration; this.lerp = lerp; this.add = add;
		}

		internal override void Startup()
		{
			start = getter();
			end = isRelative && add != null ? add(start, endValue) : endValue;
			if (from) { var s = start; start = end; end = s; }
		}

		/// <summary>
		/// loopIndex is ignored, so an Incremental loop replays from start to end like Restart,
		/// unlike DOTween, where each Incremental loop adds the start-to-end change again.
		/// </summary>
		internal override void Apply(float easedTime, int loopIndex) { setter(lerp(start, end, easedTime)); }
	}
}
