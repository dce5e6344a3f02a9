/*
 * Reveals the masked Image by tweening its fillAmount from 0 to 1, so the Image's fill method sets
 * the reveal's shape.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;


namespace ObreDor.UI
{
	[RequireComponent(typeof(Mask))]
	[RequireComponent(typeof(Image))]
	public class RadialMaskAppear : BaseUIEffect
	{
		private Image img;

		public override void OnEnable()
		{
			// Cached before base.OnEnable, which may call Play.
			img = gameObject.GetComponent<Image>();
			base.OnEnable();
		}

		public override void Play()
		{
			Debug.LogWarning("Play");

			img.fillAmount = 0.0f;
			DOTween.To(()=> img.fillAmount, x=> img.fillAmount = x, 1.0f, duration).SetDelay(delay).SetEase(easing).OnComplete(OnComplete).SetUpdate(true);
		}
	}
}
