/*
 * Base for inspector-set UI effects: enabling with playOnStart calls the overridden Play, and the
 * tween-based subclasses finish with OnComplete to fire onEffectComplete.
 */
using UnityEngine;
using UnityEngine.Events;
using DG.Tweening;

namespace ObreDor.UI
{
	public class BaseUIEffect : MonoBehaviour
	{
		public UnityEvent onEffectComplete;
		public float duration;
		public float delay;
		public Ease easing;
		public bool playOnStart = true;
		public bool realTime = true;

		public virtual void OnEnable()
		{
			if (playOnStart)
			{
				Play();
			}
		}

		public virtual void Play()
		{
			Debug.LogWarning("PlayBase not implemented");
		}

		public virtual void OnComplete()
		{
			if(onEffectComplete != null)
			{
				onEffectComplete.Invoke();
			}
		}
	}
}
