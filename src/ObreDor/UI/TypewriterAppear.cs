/*
 * Types out a TextMeshProUGUI: the text present on enable is stored and cleared, then Play tweens
 * it back in character by character.
 */
using UnityEngine;
using TMPro;
using DG.Tweening;


namespace ObreDor.UI
{
	public class TypewriterAppear : BaseUIEffect
	{
		private TextMeshProUGUI mText;
		private string initialText;
		public bool charRelativeSpeed;

		public override void OnEnable()
		{
			mText = gameObject.GetComponent<TextMeshProUGUI>();
			initialText = mText.text;
			mText.text = string.Empty;
			base.OnEnable();
		}

		public override void Play()
		{
			mText.text = string.Empty;

			float appliedDuration = duration;
			// Makes duration a per-character time: 0.05 on a 40-character text gives 2 seconds.
			if(charRelativeSpeed)
			{
				// you're not suppose to assign to duration. so I don't
				appliedDuration = duration * initialText.Length;
			}

			mText.DOText(initialText, appliedDuration, true, ScrambleMode.None).SetDelay(delay).SetEase(easing).OnComplete(OnComplete);
		}
	}
}
