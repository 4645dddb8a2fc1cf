/*
 * Moves a bot forward each frame and keeps it near another player's transform by switching between
 * a slow and a fast speed. CustomStart takes its transform and initial speed from the controller,
 * and BeginMoveForward starts the motion.
 */
using UnityEngine;

public class BotMoveForward : MonoBehaviour {

	
	[HideInInspector]
	public FakePlayerController controller;
	
	Transform another;
	Transform tr;
	
	bool folowing = false;
	
	float middleSpeed;
	float speed;
	
	public float ds;
	
	public float mag;
	
	public float fastSpeed;
	public float slowSpeed;
	
	public float forwardDis;
	public float backDis;
	
	public void CustomStart () {
		tr = controller.links.PlayerTransform;
		middleSpeed = controller.speed;
		speed = middleSpeed;
		
		if(controller.isBot)
		{
			another = controller.links.anotherPlayerTransform;
		}
	}

	public void BeginMoveForward () {
		folowing = true;
	}
	
	void Update () {
		if(folowing){
			// When the bot is more than forwardDis ahead it slows, and when it is more than
			// backDis behind it speeds up. Otherwise the last chosen speed stays, so it does not
			// return to middleSpeed.
			if(tr.position.z - another.position.z > forwardDis){
				speed = slowSpeed;
			}
			if(another.position.z - tr.position.z > backDis){
				speed = fastSpeed;
			}
			tr.position = tr.position + speed * Time.deltaTime * Vector3.forward;
		}	
	}
}
