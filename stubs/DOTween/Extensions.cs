// Stand-in for DOTween's settings, control and shortcut extension methods (plugin not
// available): the forms the game calls.
using System;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
	public static class TweenSettingsExtensions
	{
		public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween
		{
			if (t.started) return t;
			t.loops = loops == 0 ? 1 : loops; t.loopType = loopType;
			return t;
		}
		public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.ease = ease; t.easeCurve = null; return t; }
		public static T SetEase<T>(this T t, AnimationCurve animCurve) where T : Tween { t.easeCurve = animCurve; t.ease = Ease.INTERNAL_Custom; return t; }
		public static T SetDelay<T>(this T t, float delay) where T : Tween
		{
			if (t.started || t is Sequence) return t;
			t.delay = t.delayLeft = delay;
			return t;
		}
		public static T SetRelative<T>(this T t, bool isRelative) where T : Tween { if (!t.started) t.isRelative = isRelative; return t; }
		public static T SetUpdate<T>(this T t, bool isIndependentUpdate) where T : Tween { t.ignoreTimeScale = isIndependentUpdate; return t; }
		public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }

		public static Sequence Append(this Sequence s, Tween t) { s.Add(s.Duration, t); return s; }
		public static Sequence AppendInterval(this Sequence s, float interval) { s.AddInterval(interval); return s; }
		public static Sequence AppendCallback(this Sequence s, TweenCallback callback) { s.AddCallback(s.Duration, callback); return s; }
	}

	public static class TweenExtensions
	{
		public static void PlayForward(this Tween t) { if (!t.killed) { t.backwards = false; t.playing = !t.complete; } }
		public static void Kill(this Tween t, bool complete = false) { DOTween.Kill(t, complete); }
	}

	public static class ShortcutExtensions
	{
		static Tweener Make<T>(object target, Func<T> get, Action<T> set, T end, float duration, Func<T, T, float, T> lerp, Func<T, T, T> add)
		{
			return new TweenerCore<T>(get, set, end, duration, lerp, add) { target = target };
		}
		static Tweener V3(object target, Func<Vector3> get, Action<Vector3> set, Vector3 end, float duration)
		{
			return Make(target, get, set, end, duration, Vector3.LerpUnclamped, (a, b) => a + b);
		}
		static Tweener V2(object target, Func<Vector2> get, Action<Vector2> set, Vector2 end, float duration)
		{
			return Make(target, get, set, end, duration, Vector2.LerpUnclamped, (a, b) => a + b);
		}
		static Tweener Col(object target, Func<Color> get, Action<Color> set, Color end, float duration)
		{
			return Make(target, get, set, end, duration, Color.LerpUnclamped, (a, b) => a + b);
		}
		static Tweener Fade(object target, Func<Color> get, Action<Color> set, float end, float duration)
		{
			return Make(target, () => get().a, a => { var c = get(); c.a = a; set(c); }, end, duration, Mathf.LerpUnclamped, (a, b) => a + b);
		}
		static Tweener Rot(object target, Func<Quaternion> get, Action<Quaternion> set, Vector3 endEuler, float duration, RotateMode mode)
		{
			Quaternion from = Quaternion.identity;
			Vector3 fromEuler = Vector3.zero;
			var t = new RotateTweener(() => { from = get(); fromEuler = from.eulerAngles; }, (tw, k) =>
			{
				// In this stub WorldAxisAdd adds the Euler angles just as LocalAxisAdd does, while
				// DOTween turns by them around the world axes.
				if (tw.isRelative || mode != RotateMode.Fast) set(Quaternion.Euler(Vector3.LerpUnclamped(fromEuler, (tw.isRelative || mode == RotateMode.WorldAxisAdd || mode == RotateMode.LocalAxisAdd ? fromEuler : Vector3.zero) + endEuler, k)));
				else set(Quaternion.SlerpUnclamped(from, Quaternion.Euler(endEuler), k));
			}) { duration = duration, target = target };
			return t;
		}
		sealed class RotateTweener : Tweener
		{
			readonly Action start; readonly Action<Tween, float> apply;
			internal RotateTweener(Action start, Action<Tween, float> apply) { this.start = start; this.apply = apply; }
			internal override void Startup() { start(); }
			internal override void Apply(float easedTime, int loopIndex) { apply(this, easedTime); }
		}

		public static int DOKill(this Component target, bool complete = false) { return DOTween.Kill(target, complete); }

		/// <summary>
		/// The snapping argument of these shortcuts is ignored in this stub, while in DOTween true
		/// rounds the tweened values to whole numbers.
		/// </summary>
		public static Tweener DOMove(this Transform t, Vector3 endValue, float duration, bool snapping = false) { return V3(t, () => t.position, v => t.position = v, endValue, duration); }
		public static Tweener DOLocalMove(this Transform t, Vector3 endValue, float duration, bool snapping = false) { return V3(t, () => t.localPosition, v => t.localPosition = v, endValue, duration); }
		public static Tweener DORotate(this Transform t, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast) { return Rot(t, () => t.rotation, q => t.rotation = q, endValue, duration, mode); }
		public static Tweener DOLocalRotate(this Transform t, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast) { return Rot(t, () => t.localRotation, q => t.localRotation = q, endValue, duration, mode); }
		public static Tweener DOScale(this Transform t, Vector3 endValue, float duration) { return V3(t, () => t.localScale, v => t.localScale = v, endValue, duration); }
		public static Tweener DOAnchorPos3D(this RectTransform t, Vector3 endValue, float duration, bool snapping = false) { return V3(t, () => t.anchoredPosition3D, v => t.anchoredPosition3D = v, endValue, duration); }
		public static Tweener DOSizeDelta(this RectTransform t, Vector2 endValue, float duration, bool snapping = false) { return V2(t, () => t.sizeDelta, v => t.sizeDelta = v, endValue, duration); }

		public static Tweener DOColor(this Graphic g, Color endValue, float duration) { return Col(g, () => g.color, c => g.color = c, endValue, duration); }
		public static Tweener DOFade(this Graphic g, float endValue, float duration) { return Fade(g, () => g.color, c => g.color = c, endValue, duration); }
		public static Tweener DOFade(this CanvasGroup g, float endValue, float duration) { return Make(g, () => g.alpha, a => g.alpha = a, endValue, duration, Mathf.LerpUnclamped, (a, b) => a + b); }
		public static Tweener DOColor(this SpriteRenderer r, Color endValue, float duration) { return Col(r, () => r.color, c => r.color = c, endValue, duration); }
		public static Tweener DOColor(this Material m, Color endValue, float duration) { return Col(m, () => m.color, c => m.color = c, endValue, duration); }
		public static Tweener DOColor(this Light l, Color endValue, float duration) { return Col(l, () => l.color, c => l.color = c, endValue, duration); }
	}
}
