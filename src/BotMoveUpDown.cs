/*
 * Drives a runner's height through two phases. BeginRise climbs linearly at the controller's
 * UpSpeed until it is more than RiseHeight above the start. It then resets the Right and Left
 * animation flags, sets "pad 0" and calls BeginFall, which drops with constant acceleration from
 * that height.
 */
using UnityEngine;

public class BotMoveUpDown : MonoBehaviour {
	

	[HideInInspector]
	public FakePlayerController controller;
	
	int status = 0;
	
	Transform tr;
	
	float speed;
	
	float t;
	
	float h0;
	
	Vector3 currPos;
	
	public void CustomStart () {
		tr = controller.links.PlayerTransform;
	}
	
	public void BeginFall () {
		h0 = tr.position.y;
		t = 0;
		status = 1;
		// "pad 0" is cleared 0.3 seconds into each fall.
		Invoke("onFall",0.3f);
	}
	
	public void BeginRise () {
		h0 = tr.position.y;
		t = 0;
		status = 2;
	}
	
	void onFall(){
		controller.SetAnimBool("pad 0", false);
	}
	
	void Update () {
		if(status == 1){
			t = t + Time.deltaTime;
			currPos = tr.position;
			// Falls as h0 minus a*t*t/2. For example, with fallAcceleration 10, after 1 second the
			// runner is 5 units below h0, and there is no lower limit.
			currPos.y = h0 - controller.fallAcceleration*t*t/2;
			tr.position = currPos;
		}
		if(status == 2){
			t = t + Time.deltaTime;
			currPos = tr.position;
			currPos.y = h0 + controller.UpSpeed * t;
			tr.position = currPos;
			// For example, with UpSpeed 10 and RiseHeight 5, the climb turns into a fall after
			// just over 0.5 seconds.
			if(currPos.y - h0 > controller.RiseHeight){
				controller.SetAnimBool("Right", false);
				controller.SetAnimBool("Left", false);
				controller.SetAnimBool("pad 0", true);
				BeginFall();
			}
		}
	}
}
