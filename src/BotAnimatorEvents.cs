/*
 * Forwards two named callbacks to C# events and reports the bot's running bonus total through
 * StaticEvents whenever it touches a Bonus trigger.
 */
using UnityEngine;

public class BotAnimatorEvents : MonoBehaviour {

	public delegate void SimpleVoid();
	
	public event SimpleVoid onRopeBegin;
	public event SimpleVoid onWebOff;
	
	
	int bonus = 0;
	
	/// <summary>
	/// Raises onRopeBegin only if a handler is attached, so having no subscriber is harmless.
	/// </summary>
	void OnRope()
	{
		if(onRopeBegin != null){
				onRopeBegin();
		}
	}
	
	void WebOff()
	{
		if(onWebOff != null){
				onWebOff();
		}
	}
	
	void OnTriggerEnter(Collider coll){
		if(coll.gameObject.tag == "Bonus"){
			// Sends the cumulative total, not the increment; for example, the third coin reports
			// 30.
			bonus = bonus + 10;
			StaticEvents.TakeBotBonus(bonus);
		}
	}

}
