/*
 * Starts a sprite-sheet effect by firing the Animator's StartFX trigger; timing, and whether
 * onEffectComplete fires, rest with the Animator's controller.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;


namespace ObreDor.UI
{
	[RequireComponent(typeof(Mask))]
	[RequireComponent(typeof(Image))]
	[RequireComponent(typeof(Animator))]
	public class SpriteSheetMaskFX : BaseUIEffect
	{
		private Image img;
		private Animator anim;
		private int startHash = Animator.StringToHash("StartFX");

		public override void OnEnable()
		{
			anim = gameObject.GetComponent<Animator>();
			base.OnEnable();
		}

		public override void Play()
		{
			Debug.LogWarning("Play");
			anim.SetTrigger(startHash);
		}
	}
}
