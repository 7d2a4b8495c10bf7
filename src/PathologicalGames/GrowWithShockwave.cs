/*
 * Every frame, sizes this object from the trigger's range, flattened on y, and fades its tint as
 * range grows toward endRange.
 */
using UnityEngine;

namespace PathologicalGames
{
	[RequireComponent(typeof(EventTrigger))]
	public class GrowWithShockwave : MonoBehaviour
	{		
		public EventTrigger eventTrigger;
	
		void Update() 
		{
			Vector3 scale = eventTrigger.range * 2.1f;
			scale.y *= 0.2f;
			gameObject.transform.localScale = scale;
		
			Color color = this.GetComponent<Renderer>().material.GetColor("_TintColor");
			// Alpha is 0.7 at zero range, 0.35 at half of endRange.x, and 0 from endRange.x
			// onward.
			color.a = Mathf.Lerp(0.7f, 0f, eventTrigger.range.x/eventTrigger.endRange.x);
			this.GetComponent<Renderer>().material.SetColor("_TintColor", color);
		}
	}
}
