// Stand-in for DOTween's Sequence, DOTween and DOVirtual (plugin not available): a sequence
// takes over the tweens it is given and plays them on its own timeline.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
	public sealed class Sequence : Tween
	{
		readonly List<KeyValuePair<float, Tween>> items = new List<KeyValuePair<float, Tween>>();
		readonly List<KeyValuePair<float, TweenCallback>> callbacks = new List<KeyValuePair<float, TweenCallback>>();
		float lastStart, lastPos = -1f;

		internal Sequence() { ease = Ease.Linear; }

		internal void Add(float at, Tween t)
		{
			if (t == null || started) return;
			DOTween.active.Remove(t);
			t.owner = this;
			items.Add(new KeyValuePair<float, Tween>(at, t));
			lastStart = at;
			duration = Mathf.Max(duration, at + t.delay + t.FullDuration);
		}
		internal void AddCallback(float at, TweenCallback cb) { callbacks.Add(new KeyValuePair<float, TweenCallback>(at, cb)); duration = Mathf.Max(duration, at); }
		internal void AddInterval(float interval) { duration += interval; }

		internal override void Startup() { }

		internal override void Apply(float easedTime, int loopIndex)
		{
			float p = easedTime * duration;
			foreach (var item in items.ToArray())
			{
				var t = item.Value;
				float local = p - item.Key - t.delay;
				if (local < 0) { if (t.started && t.position > 0) { t.complete = false; t.completedLoops = 0; t.Goto(0); } continue; }
				if (t.complete && local < t.FullDuration) { t.complete = false; t.completedLoops = 0; }
				if (!t.complete) t.Goto(local);
			}
			foreach (var cb in callbacks.ToArray())
				if (cb.Key <= p && (cb.Key > lastPos || lastPos < 0 && cb.Key == 0)) cb.Value?.Invoke();
			lastPos = p >= duration ? -1f : p;
		}

		internal void KillItems() { foreach (var item in items) item.Value.Kill(false); }
	}

	public static class DOTween
	{
		internal static readonly List<Tween> active = new List<Tween>();

		static DOTween()
		{
			Host.Ticking += Update;
			Host.Resetting += () => active.Clear();
		}

		static void Update(float dt, float unscaledDt)
		{
			foreach (var t in active.ToArray())
				if (t.owner == null && !t.killed) t.Tick(t.ignoreTimeScale ? unscaledDt : dt);
		}

		public static Sequence Sequence() { return new Sequence(); }

		/// <summary>Kills the tweens whose target or id is targetOrId; the count killed.</summary>
		public static int Kill(object targetOrId, bool complete = false)
		{
			int n = 0;
			foreach (var t in active.ToArray())
				if (Equals(t.target, targetOrId) || Equals(t.id, targetOrId)) { Kill(t, complete); n++; }
			return n;
		}
		internal static void Kill(Tween t, bool complete)
		{
			t.Kill(complete);
			if (t is Sequence s) s.KillItems();
		}

		internal static float Evaluate(Ease ease, float t)
		{
			const float c1 = 1.70158f, c2 = c1 * 1.525f, c3 = c1 + 1f, c4 = 2f * Mathf.PI / 3f, c5 = 2f * Mathf.PI / 4.5f;
			switch (ease)
			{
				case Ease.Linear: return t;
				case Ease.InSine: return 1f - Mathf.Cos(t * Mathf.PI / 2f);
				case Ease.OutSine: return Mathf.Sin(t * Mathf.PI / 2f);
				case Ease.InOutSine: return -(Mathf.Cos(Mathf.PI * t) - 1f) / 2f;
				case Ease.InQuad: return t * t;
				case Ease.InOutQuad: return t < 0.5f ? 2f * t * t : 1f - Mathf.Pow(-2f * t + 2f, 2f) / 2f;
				case Ease.InCubic: return t * t * t;
				case Ease.OutCubic: return 1f - Mathf.Pow(1f - t, 3f);
				case Ease.InOutCubic: return t < 0.5f ? 4f * t * t * t : 1f - Mathf.Pow(-2f * t + 2f, 3f) / 2f;
				case Ease.InQuart: return Mathf.Pow(t, 4f);
				case Ease.OutQuart: return 1f - Mathf.Pow(1f - t, 4f);
				case Ease.InOutQuart: return t < 0.5f ? 8f * Mathf.Pow(t, 4f) : 1f - Mathf.Pow(-2f * t + 2f, 4f) / 2f;
				case Ease.InQuint: return Mathf.Pow(t, 5f);
				case Ease.OutQuint: return 1f - Mathf.Pow(1f - t, 5f);
				case Ease.InOutQuint: return t < 0.5f ? 16f * Mathf.Pow(t, 5f) : 1f - Mathf.Pow(-2f * t + 2f, 5f) / 2f;
				case Ease.InExpo: return t <= 0 ? 0 : Mathf.Pow(2f, 10f * t - 10f);
				case Ease.OutExpo: return t >= 1 ? 1 : 1f - Mathf.Pow(2f, -10f * t);
				case Ease.InOutExpo: return t <= 0 ? 0 : t >= 1 ? 1 : t < 0.5f ? Mathf.Pow(2f, 20f * t - 10f) / 2f : (2f - Mathf.Pow(2f, -20f * t + 10f)) / 2f;
				case Ease.InCirc: return 1f - Mathf.Sqrt(1f - t * t);
				case Ease.OutCirc: return Mathf.Sqrt(1f - (t - 1f) * (t - 1f));
				case Ease.InOutCirc: return t < 0.5f ? (1f - Mathf.Sqrt(1f - 4f * t * t)) / 2f : (Mathf.Sqrt(1f - Mathf.Pow(-2f * t + 2f, 2f)) + 1f) / 2f;
				case Ease.InBack: return c3 * t * t * t - c1 * t * t;
				case Ease.OutBack: return 1f + c3 * Mathf.Pow(t - 1f, 3f) + c1 * Mathf.Pow(t - 1f, 2f);
				case Ease.InOutBack: return t < 0.5f ? Mathf.Pow(2f * t, 2f) * ((c2 + 1f) * 2f * t - c2) / 2f : (Mathf.Pow(2f * t - 2f, 2f) * ((c2 + 1f) * (t * 2f - 2f) + c2) + 2f) / 2f;
				case Ease.InElastic: return t <= 0 ? 0 : t >= 1 ? 1 : -Mathf.Pow(2f, 10f * t - 10f) * Mathf.Sin((t * 10f - 10.75f) * c4);
				case Ease.OutElastic: return t <= 0 ? 0 : t >= 1 ? 1 : Mathf.Pow(2f, -10f * t) * Mathf.Sin((t * 10f - 0.75f) * c4) + 1f;
				case Ease.InOutElastic: return t <= 0 ? 0 : t >= 1 ? 1 : t < 0.5f ? -(Mathf.Pow(2f, 20f * t - 10f) * Mathf.Sin((20f * t - 11.125f) * c5)) / 2f : Mathf.Pow(2f, -20f * t + 10f) * Mathf.Sin((20f * t - 11.125f) * c5) / 2f + 1f;
				case Ease.InBounce: return 1f - Bounce(1f - t);
				case Ease.OutBounce: return Bounce(t);
				case Ease.InOutBounce: return t < 0.5f ? (1f - Bounce(1f - 2f * t)) / 2f : (1f + Bounce(2f * t - 1f)) / 2f;
				case Ease.OutQuad: case Ease.Unset: return 1f - (1f - t) * (1f - t);
				// Any ease with no case above comes out linear in this stub, while DOTween gives
				// eases such as Flash and InFlash curves of their own.
				default: return t;
			}
		}

		static float Bounce(float t)
		{
			const float n1 = 7.5625f, d1 = 2.75f;
			if (t < 1f / d1) return n1 * t * t;
			if (t < 2f / d1) { t -= 1.5f / d1; return n1 * t * t + 0.75f; }
			if (t < 2.5f / d1) { t -= 2.25f / d1; return n1 * t * t + 0.9375f; }
			t -= 2.625f / d1; return n1 * t * t + 0.984375f;
		}
	}

	public static class DOVirtual
	{
		/// <summary>Calls back after delay; by default on unscaled time, as DOTween's does.</summary>
		public static Tween DelayedCall(float delay, TweenCallback callback, bool ignoreTimeScale = true)
		{
			var s = DOTween.Sequence();
			s.AddInterval(delay);
			s.onComplete = callback;
			s.ignoreTimeScale = ignoreTimeScale;
			return s;
		}
	}
}
