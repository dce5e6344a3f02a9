/*
 * Plays a frame animation on the Image by tweening an integer index from 0 to the last sprite
 * index. Update copies the sprite at that index only while shouldUpdate is set, which OnStart
 * raises and OnComplete lowers.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

namespace ObreDor.UI
{
	[RequireComponent(typeof(Image))]
	public class SpriteAnimationAppear : BaseUIEffect
	{
		[SerializeField]
		private Image img;
		private bool shouldUpdate;
		public Transform[] children;
		public Sprite[] animationSprites;
		private int index;
		public bool disappear = true;

		public override void OnEnable()
		{
			img = gameObject.GetComponent<Image>();
			// animationSprites needs at least one entry; frame 0 shows at once, before any delay.
			img.sprite = animationSprites[0];
			index = 0;
			base.OnEnable();
		}

		public override void Play()
		{
			img.sprite = animationSprites[0];

			// With eight sprites the index climbs from 0 to 7 over duration, on unscaled time.
			DOTween.To(()=> index, x=> index = x, animationSprites.Length-1, duration).SetDelay(delay).SetEase(easing).OnStart(OnStart).OnComplete(OnComplete).SetUpdate(true);
		}

		/// <summary>
		/// Shows the last frame and, with disappear, hands the children on and deactivates; then
		/// fires onEffectComplete.
		/// </summary>
		public override void OnComplete()
		{
			img.sprite = animationSprites[animationSprites.Length-1];
			shouldUpdate = false;
			if(disappear)
			{
				for(int i = 0; i < children.Length; i++)
				{
					// Moved to this object's parent first so they are not hidden when this object
					// deactivates.
					children[i].SetParent(transform.parent); // bye bye parent
				}
				gameObject.SetActive(false);
			}
			base.OnComplete();
		}

		public void OnStart()
		{
			shouldUpdate = true;
		}

		void Update()
		{
			if(shouldUpdate)
			{
				img.sprite = animationSprites[index];
			}
		}
	}
}
