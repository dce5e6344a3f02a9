/*
 * Shares pointer state in static fields across every instance: isLocked is true from a press that
 * begins over a component until the pointer is released, and false otherwise.
 */
using UnityEngine;
using UnityEngine.EventSystems;


namespace ObreDor.UI
{
	public class UIInputLocker : MonoBehaviour, IPointerExitHandler, IPointerEnterHandler, IPointerDownHandler, IPointerUpHandler
	{
		static bool startedOuter = true;
		public static bool locked;

		static bool overComponent;
		static bool startedOver;
		public void OnPointerExit(PointerEventData eventData)
		{
			overComponent = false;
		}

		public void OnPointerEnter(PointerEventData eventData)
		{
			overComponent = true;
		}

		public void OnPointerDown(PointerEventData eventData)
		{
			// The press decides the mode: over a component it locks, anywhere else it unlocks.
			if(overComponent)
			{
				startedOver = true;
				startedOuter = false;
			}
			else
			{
				startedOuter = true;
				startedOver = false;
			}
		}

		public void OnPointerUp(PointerEventData eventData)
		{
			// revert started way
			startedOver = false;
			// Release always unlocks.
			startedOuter = true;
		}

		public static bool isLocked()
		{
			if(startedOuter)
			{
				return false;
			}
			else
			{
				return (overComponent || startedOver);
			}
		}
	}
}
