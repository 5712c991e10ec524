// Stand-in for DOTween (DG.Tweening): float and typed-text tweens that really run over game time.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace DG.Tweening {
	public delegate T DOGetter<out T>();
	public delegate void DOSetter<in T>(T value);
	public delegate void TweenCallback();
	public enum Ease { Unset, Linear, OutQuad }
	public enum LogBehaviour { Default, Verbose, ErrorsOnly }

	public class Tween {
		internal TweenCallback onUpdate, onComplete;
		internal Action begin;
		internal Action<float> apply;
		internal Ease ease = Ease.OutQuad;
		internal float delay, duration, elapsed;
		internal bool started, paused, dead;
		public object id { get; internal set; }
		public bool isComplete { get; internal set; }
		public Tween OnUpdate(TweenCallback action) { onUpdate = action; return this; }
		public Tween OnComplete(TweenCallback action) { onComplete = action; return this; }
		public Tween SetId(object id) { this.id = id; return this; }
		public Tween SetEase(Ease ease) { this.ease = ease == Ease.Unset ? Ease.OutQuad : ease; return this; }
		public Tween SetDelay(float delay) { this.delay = delay; return this; }
		internal void Advance(float dt) {
			if (delay > 0f) { delay -= dt; if (delay > 1e-5f) return; dt = Math.Max(0f, -delay); delay = 0f; }
			if (!started) { started = true; begin(); }
			elapsed += dt;
			if (elapsed >= duration) { Complete(); return; }
			float p = elapsed / duration;
			apply(ease == Ease.Linear ? p : p * (2f - p));
			onUpdate?.Invoke();
		}
		internal void Complete() {
			if (!started) { started = true; begin(); }
			dead = true;
			DOTween.tweens.Remove(this);
			apply(1f);
			onUpdate?.Invoke();
			isComplete = true;
			onComplete?.Invoke();
		}
	}

	public static class DOTween {
		internal static List<Tween> tweens = new List<Tween>();
		static Tween Add(Tween t, float duration) { t.duration = duration; tweens.Add(t); return t; }
		public static Tween To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration) {
			float start = 0f;
			return Add(new Tween { begin = () => start = getter(), apply = p => setter(p >= 1f ? endValue : start + (endValue - start) * p) }, duration);
		}
		public static Tween To(DOGetter<string> getter, DOSetter<string> setter, string endValue, float duration) {
			endValue ??= "";
			return Add(new Tween { begin = () => getter(), apply = p => setter(p >= 1f ? endValue : endValue.Substring(0, (int)(endValue.Length * p))) }, duration);
		}
		static Tween[] WithId(object id) => tweens.Where(t => Equals(t.id, id)).ToArray();
		public static int Kill(object id, bool complete = false) {
			var list = WithId(id);
			foreach (var t in list) {
				if (t.dead) continue;
				if (complete) t.Complete(); else { t.dead = true; tweens.Remove(t); }
			}
			return list.Length;
		}
		public static int Pause(object id) {
			var list = WithId(id);
			foreach (var t in list) t.paused = true;
			return list.Length;
		}
		/// <summary>
		/// Init ignores its arguments and does nothing in this stub, while DOTween's Init sets up
		/// its engine and settings.
		/// </summary>
		public static void Init(bool? recycleAllByDefault = null, bool? useSafeMode = null, LogBehaviour? logBehaviour = null) { }
		internal static void Update(float deltaTime) {
			foreach (var t in tweens.ToArray()) if (!t.dead && !t.paused) t.Advance(deltaTime);
		}
		internal static void Clear() { foreach (var t in tweens) t.dead = true; tweens.Clear(); }
	}

	public static class ShortcutExtensions {
		static float Snap(float v, bool snapping) => snapping ? (float)Math.Round(v) : v;
		public static Tween DOLocalMoveX(this Transform t, float endValue, float duration, bool snapping = false) =>
			DOTween.To(() => t.localPosition.x, x => { var p = t.localPosition; p.x = Snap(x, snapping); t.localPosition = p; }, endValue, duration);
		public static Tween DOLocalMoveY(this Transform t, float endValue, float duration, bool snapping = false) =>
			DOTween.To(() => t.localPosition.y, y => { var p = t.localPosition; p.y = Snap(y, snapping); t.localPosition = p; }, endValue, duration);
		public static Tween DOFade(this Material m, float endValue, float duration) =>
			DOTween.To(() => m.color.a, a => { var c = m.color; c.a = a; m.color = c; }, endValue, duration);
	}
}
