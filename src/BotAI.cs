/*
 * Steers a bot runner toward Bonus objects by pressing the same right, left and up inputs a player
 * uses on FakePlayerController. CustomStart caches the three lane x positions and the player
 * transform. BeginAI starts a height guard at once and turns on coin detection 1.5 seconds later.
 * On a frame with no target, detectCoins picks the cheapest coin as scored by RDist. With a
 * target, Update presses toward its lane, jumps when near, and drops the target once it is passed.
 */
using UnityEngine;

public class BotAI : MonoBehaviour {
	
	[HideInInspector]
	public FakePlayerController controller;
	
	
	public bool detect = false;
	public Transform tr;
	public Vector3 boxVec;


	private float t = 0;
	private float t1 = 0;

	public float minHeight;
	
	bool lookForHeight = false;
	
	float dis0 = 0;
	float dis1 = 0;
	float dis2 = 0;
	float minDis = 0;
	float diss = 0;
	
	float leftX;
	float centerX;
	float rightX;
	
	public float distanceForSwipe1;
	public float distanceForSwipe2;
	public float distForUp;
	
	public Transform targetCoin = null;//перемменная для найденной монетки
	
	//переменные для поиска следующей, если уже не можем достать текущую
	private float minCollDist;
	private int nullsNumber;
	private Transform collTr;
	int pressed = 0;
	
	public float minVertDist;
	
	/// <summary>
	/// Returns the index of the lane whose x is nearest: 0 left, 1 center, 2 right. A tie goes to
	/// the higher index because of &lt;=, so a coin exactly between left and center gives 1.
	/// </summary>
	int defineNumberOfRoad(Transform trG){
		dis0 = Mathf.Abs(trG.position.x - leftX);
		dis1 = Mathf.Abs(trG.position.x - centerX);
		dis2 = Mathf.Abs(trG.position.x - rightX);
		int nRoad = 0;
		
		minDis = dis0;
		if(dis1 <= minDis){
			minDis = dis1;
			nRoad = 1;
		}
		if(dis2 <= minDis){
			minDis = dis2;
			nRoad = 2;
		}
		return nRoad;
	}
	
	/// <summary>
	/// Forward distance plus a lane-change penalty. For example, a coin 20 units ahead and one lane
	/// over, with distanceForSwipe1 = 15, costs 35.
	/// </summary>
	float RDist(Transform coinTr){
		if(defineNumberOfRoad(tr) == defineNumberOfRoad(coinTr)){
			return coinTr.position.z - tr.position.z;
		}
		else if(Mathf.Abs(defineNumberOfRoad(tr) - defineNumberOfRoad(coinTr)) == 1){
			return coinTr.position.z - tr.position.z + distanceForSwipe1;
		}
		else if(Mathf.Abs(defineNumberOfRoad(tr) - defineNumberOfRoad(coinTr)) == 2){
			return coinTr.position.z - tr.position.z + distanceForSwipe2;
		}
		return coinTr.position.z - tr.position.z;
	}
	
	void detectCoins(){
		minCollDist = 1000f;
		// Each newly chosen target allows up to two sideways presses in Update.
		pressed = 0;
		foreach(Collider coll in Physics.OverlapBox(tr.position, boxVec)){
			 if(coll.gameObject.tag == "Bonus"){
				collTr = coll.transform;
				// Since RDist minus the forward distance is just the lane penalty, this accepts a
				// coin only when it is further ahead than its penalty. The next checks keep the
				// lowest cost and skip coins lying minVertDist or more below the player.
				if(collTr.position.z - tr.position.z > RDist(collTr) - (collTr.position.z - tr.position.z)){
					if(RDist(collTr) < minCollDist){
						if(tr.position.y - collTr.position.y < minVertDist){
							targetCoin = collTr;
							minCollDist = RDist(collTr);
						}
					}
				}
			}
		}	
	}
	
	public void CustomStart () {
		leftX = controller.links.leftRoad.position.x;
		centerX = controller.links.centerRoad.position.x;
		rightX = controller.links.rightRoad.position.x;
		tr = controller.links.PlayerTransform;
	}
	
	public void BeginAI(){
		lookForHeight = true;	
		Invoke("BegDet", 1.5f);
	}
	
	void BegDet(){
		detect = true;	
	}
	
	void Update () {
		if(detect){
			if(targetCoin == null){
				detectCoins();
			}
			else{
				if(targetCoin.position.z > tr.position.z){

					if((defineNumberOfRoad(targetCoin) > controller.currentRoad) && controller.ControlsEnabled){
						if(targetCoin.position.y > tr.position.y - 10f && pressed < 2){
							controller.OnRightPressed();
							pressed++;
						}	
					}
						
					if((defineNumberOfRoad(targetCoin) < controller.currentRoad) && controller.ControlsEnabled){
						if(targetCoin.position.y > tr.position.y - 10f && pressed < 2){
							controller.OnLeftPressed();
							pressed++;
						}
					}
					// Jumps only when the coin is within distForUp ahead, above the player and
					// already in the bot's lane.
					if(targetCoin.position.z - tr.position.z < distForUp){
						if((targetCoin.position.y > tr.position.y) && (defineNumberOfRoad(targetCoin) == controller.currentRoad) && controller.ControlsEnabled){
							controller.OnUpPressed();	
						}
					}
				}else{	
					// Once the coin is at or behind the player, the target is cleared so the next
					// frame searches again.
					targetCoin = null;	
				}
			}	
		}
		
		if(lookForHeight){
			// Presses up whenever the bot sinks below minHeight, so it keeps rising instead of
			// falling further.
			if(tr.position.y < minHeight){
				controller.OnUpPressed();
			}
		}
	}
}
