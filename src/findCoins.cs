/*
 * Sets the bot's target coin from a trigger volume. The first Bonus to enter becomes the target if
 * there is none, and leaving clears the target only when it is that same coin.
 */
using UnityEngine;

public class findCoins : MonoBehaviour {
	
	public BotAI bAi;

	void OnTriggerEnter (Collider coll) {
		if(coll.gameObject.tag == "Bonus"){
			if(bAi.targetCoin == null){
				bAi.targetCoin = coll.transform;
			}
		}
	}
	
	void OnTriggerExit (Collider coll) {
		if(coll.gameObject.tag == "Bonus"){
			if(bAi.targetCoin == coll.transform){
				bAi.targetCoin = null;
			}
		}
	}
}
