// Stand-in of DOTween (DG.Tweening): the tweens the game's scripts start, played by the engine
// stand-in's frames in scaled time. Not DOTween's code: every tween is linear.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening {

	public delegate void TweenCallback ();

	/// <summary>Moves from the value at its start to the end value, sets the end value exactly, then calls back.</summary>
	public sealed class Tweener {
		static readonly List<Tweener> playing = new List<Tweener> ();
		readonly UnityEngine.Object target;
		readonly float duration;
		readonly Action<float> apply;
		float elapsed;
		internal TweenCallback onComplete;

		internal Tweener (UnityEngine.Object target, float duration, Action<float> apply) {
			this.target = target;
			this.duration = duration;
			this.apply = apply;
			playing.Add (this);
		}

		internal bool IsPlaying {
			get { return playing.Contains (this); }
		}

		/// <summary>A tween whose target was destroyed stops.</summary>
		internal static void PlayFrame () {
			foreach (var t in playing.ToArray ()) {
				if (!t.target) {
					playing.Remove (t);
					continue;
				}
				t.elapsed += Time.deltaTime;
				bool ended = t.elapsed >= t.duration - 1e-4f;
				t.apply (ended ? 1 : t.elapsed / t.duration);
				if (ended) {
					playing.Remove (t);
					if (t.onComplete != null)
						t.onComplete ();
				}
			}
		}
	}

	sealed class Completion : YieldInstruction {
		internal Tweener tween;

		internal override bool keepWaiting {
			get { return tween.IsPlaying; }
		}
	}

	public static class ShortcutExtensions {
		static readonly System.Random random = new System.Random ();

		static float Lerp (float from, float to, float k) {
			return k >= 1 ? to : from + (to - from) * k;
		}

		static Vector3 Lerp (Vector3 from, Vector3 to, float k) {
			return new Vector3 (Lerp (from.x, to.x, k), Lerp (from.y, to.y, k), Lerp (from.z, to.z, k));
		}

		public static Tweener OnComplete (this Tweener t, TweenCallback action) {
			t.onComplete = action;
			return t;
		}

		public static YieldInstruction WaitForCompletion (this Tweener t) {
			return new Completion { tween = t };
		}

		public static Tweener DOScale (this Transform target, float endValue, float duration) {
			return target.DOScale (new Vector3 (endValue, endValue, endValue), duration);
		}

		public static Tweener DOScale (this Transform target, Vector3 endValue, float duration) {
			var from = target.localScale;
			return new Tweener (target, duration, k => target.localScale = Lerp (from, endValue, k));
		}

		public static Tweener DOScaleY (this Transform target, float endValue, float duration) {
			var from = target.localScale.y;
			return new Tweener (target, duration, k => target.localScale.y = Lerp (from, endValue, k));
		}

		/// <summary>
		/// snapping is ignored here, while DOTween rounds the moved value to whole numbers when it
		/// is true; DOMoveZ below ignores it too.
		/// </summary>
		public static Tweener DOLocalMoveY (this Transform target, float endValue, float duration, bool snapping = false) {
			var from = target.localPosition.y;
			return new Tweener (target, duration, k => target.localPosition.y = Lerp (from, endValue, k));
		}

		public static Tweener DOMoveZ (this Transform target, float endValue, float duration, bool snapping = false) {
			var from = target.position.z;
			return new Tweener (target, duration, k => {
				var p = target.position;
				p.z = Lerp (from, endValue, k);
				target.position = p;
			});
		}

		public static Tweener DOLocalRotate (this Transform target, Vector3 endValue, float duration) {
			var from = target.localEulerAngles;
			return new Tweener (target, duration, k => target.localEulerAngles = Lerp (from, endValue, k));
		}

		/// <summary>Random offsets within the strength on each axis; ends where it began.</summary>
		public static Tweener DOShakePosition (this Transform target, float duration, float strength, int vibrato, float randomness, bool snapping, bool fadeOut) {
			// vibrato, randomness, snapping and fadeOut are ignored, and each frame draws a fresh
			// uniform offset; DOTween uses vibrato for how often it shakes, randomness for how
			// much the direction varies and fadeOut to shrink the shake toward the end.
			var from = target.localPosition;
			Func<float> offset = () => (float)(random.NextDouble () * 2 - 1) * strength;
			return new Tweener (target, duration, k => target.localPosition = k >= 1 ? from : from + new Vector3 (offset (), offset (), offset ()));
		}

		public static Tweener DOFade (this Material target, float endValue, float duration) {
			var from = target.color.a;
			return new Tweener (target, duration, k => target.color.a = Lerp (from, endValue, k));
		}

		public static Tweener DOTiling (this Material target, Vector2 endValue, float duration) {
			var from = target.mainTextureScale;
			return new Tweener (target, duration, k => target.mainTextureScale = new Vector2 (Lerp (from.x, endValue.x, k), Lerp (from.y, endValue.y, k)));
		}

		public static Tweener DOFillAmount (this Image target, float endValue, float duration) {
			var from = target.fillAmount;
			return new Tweener (target, duration, k => target.fillAmount = Lerp (from, endValue, k));
		}
	}
}
