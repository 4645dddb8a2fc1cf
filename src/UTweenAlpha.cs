/*
 * Fades a CanvasGroup, added in Awake if absent, linearly from From to To; with 0 to 1 over 2
 * seconds, time 0.5 gives 0.25.
 */
using UnityEngine;
using UnityEngine.UI;

public class UTweenAlpha : UTween {

	public float From;
	public float To;
	private CanvasGroup myCanvasGroup;

	internal void Awake(){
		myCanvasGroup = GetComponent<CanvasGroup>();
		if(myCanvasGroup == null) {
			myCanvasGroup = gameObject.AddComponent<CanvasGroup>();
		}
	}
	
	protected override void Effect(float time){
		myCanvasGroup.alpha = From + (To-From) * time / Duration;
	}
}
