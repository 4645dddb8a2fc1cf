/*
 * Runs a subclass's Effect over Duration seconds in a coroutine tied to enable and disable; each
 * cycle resets to zero, plays forward, then backward for PingPong, repeating unless the style is
 * Once.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public abstract class UTween : MonoBehaviour {

	//when true, time parameter will be substitude into Time.unscaledTime
	public bool unscaledTime = false;

	public enum Style
	{
		Once,
		Loop,
		PingPong
	}

	public Style PlayStyle = Style.Once;
	public float Duration = 1.0f;
	protected abstract void Effect (float time);

	internal void OnEnable() {
		// With a zero Duration, a Loop cycle would never yield.
		if(Duration > 0.0f)
			StartCoroutine ("EffectCoroutine");
	}
	internal void OnDisable() {
		StopCoroutine ("EffectCoroutine");
	}
	

	//effect with tween of Duration time
	IEnumerator EffectCoroutine() {
		do {
			Effect(0.0f);
			if(unscaledTime)
			{
				float time = 0.0f;
				while(time < Duration) {
					yield return new WaitForEndOfFrame();
					// Time advances after the call, so the forward pass stays below Duration: with
					// Duration 1 and steps of 0.3 it passes 0, 0.3, 0.6, 0.9.
					Effect(time);
					time += Time.unscaledDeltaTime;
				}
			}
			else
			{
				float time = 0.0f;
				while(time < Duration) {
					yield return new WaitForEndOfFrame();
					Effect(time);
					time += Time.deltaTime;
				}
			}

			if(PlayStyle == Style.PingPong) {
				if(unscaledTime)
				{
					float time = Duration;
					while(time >= 0.0f) {
						yield return new WaitForEndOfFrame();
						Effect(time);
						time -= Time.unscaledDeltaTime;
					}
				}
				else
				{
					float time = Duration;
					while(time >= 0.0f) {
						yield return new WaitForEndOfFrame();
						Effect(time);
						time -= Time.deltaTime;
					}
				}
			}

		} while(PlayStyle != Style.Once);
	}


}
