// Stand-in for DOTween, written from its callers here: tweens stepping on the stand-in player loop.
using System;
using System.Collections;
using TMPro;
using UnityEngine;

namespace DG.Tweening
{
	public enum Ease { Unset, Linear, InQuad, OutQuad, InOutQuad }

	public enum ScrambleMode { None }

	public class Tweener(Func<float> getter, Action<float> setter, float endValue, float duration)
	{
		float delay;
		bool unscaled;
		Ease ease;
		Action onStart, onComplete;

		public Tweener SetDelay(float delay) { this.delay = delay; return this; }
		public Tweener SetEase(Ease ease) { this.ease = ease; return this; }
		public Tweener OnStart(Action action) { onStart = action; return this; }
		public Tweener OnComplete(Action action) { onComplete = action; return this; }
		public Tweener SetUpdate(bool isIndependentUpdate) { unscaled = isIndependentUpdate; return this; }

		// Steps a frame as a coroutine, after the delay.
		internal IEnumerator Run()
		{
			float elapsed = -delay, startValue = 0, t = -1;
			while (true)
			{
				elapsed += unscaled ? Time.unscaledDeltaTime : Time.deltaTime;
				if (elapsed >= 0)
				{
					if (t < 0)
					{
						startValue = getter();
						onStart?.Invoke();
					}
					t = duration > 0 ? Math.Min(elapsed / duration, 1) : 1;
					setter(startValue + (endValue - startValue) * Eased(t));
				}
				if (t == 1)
				{
					onComplete?.Invoke();
					yield break;
				}
				yield return null;
			}
		}

		// Unset eases as OutQuad.
		float Eased(float t) => ease switch
		{
			Ease.Linear => t,
			Ease.InQuad => t * t,
			Ease.InOutQuad => t < 0.5f ? 2 * t * t : 1 - 2 * (1 - t) * (1 - t),
			_ => t * (2 - t)
		};
	}

	public static class DOTween
	{
		public static Tweener To(Func<float> getter, Action<float> setter, float endValue, float duration)
		{
			var tween = new Tweener(getter, setter, endValue, duration);
			PlayerLoop.coroutines.Add(tween.Run());
			return tween;
		}

		public static Tweener To(Func<int> getter, Action<int> setter, int endValue, float duration) =>
			To(() => (float)getter(), x => setter((int)Math.Round(x)), endValue, duration);
	}

	public static class ShortcutExtensions
	{
		/// <summary>
		/// richTextEnabled and scrambleMode are ignored, and the text is cut from the start of
		/// endValue, unlike DOTween, which can skip rich text tags and scramble the characters not
		/// yet shown.
		/// </summary>
		public static Tweener DOText(this TextMeshProUGUI target, string endValue, float duration, bool richTextEnabled, ScrambleMode scrambleMode) =>
			DOTween.To(() => 0f, x => target.text = endValue.Substring(0, (int)x), endValue.Length, duration);
	}
}
