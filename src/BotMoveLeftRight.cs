/*
 * Moves a runner between three lanes at fixed x positions taken from InspectorLinks. MoveLeft and
 * MoveRight change the lane index and notify the controller. Update then slides the transform at
 * the controller's sideSpeed until it is within near of the lane and snaps onto it.
 */
using UnityEngine;

public class BotMoveLeftRight : MonoBehaviour {
	
	[HideInInspector]
	public FakePlayerController controller;
	
	float leftX;
	float centerX;
	float rightX;
	
	/// <summary>
	/// 0 means idle and 1 means sliding. While sliding, further move requests are ignored.
	/// </summary>
	int movingStatus = 0;
	
	public int currentRoad = 0;//0 - left, 1 - centr, 2 - right
	
	Transform tr;
	
	Vector3 dir;
	Vector3 targ;
	
	public float near;
	
	public void CustomStart () {
		tr = controller.links.PlayerTransform;
		leftX = controller.links.leftRoad.position.x;
		rightX = controller.links.rightRoad.position.x;
		centerX = controller.links.centerRoad.position.x;
	}
	
	public void MoveLeft () {
		if(movingStatus == 0){
			// At lane 0 a left request does nothing, and likewise a right request at lane 2, so
			// the index stays within 0 to 2.
			if(currentRoad > 0){
				movingStatus = 1;
				currentRoad--;
				controller.OnRoadChange();
			}
		}
	}

	public void MoveRight () {
		if(movingStatus == 0){
			if(currentRoad < 2){
				movingStatus = 1;
				currentRoad++;
				controller.OnRoadChange();
			}
		}
	}
	
	void Update () {
		if(movingStatus == 1){
			targ = tr.position;
			if(currentRoad == 0){
				targ.x = leftX;
			}
			if(currentRoad == 1){
				targ.x = centerX;
			}
			if(currentRoad == 2){
				targ.x = rightX;
			}	
			// The direction is recomputed every frame, so only x changes and an overshoot reverses
			// the direction.
			dir = (targ - tr.position).normalized;
			tr.position = tr.position + controller.sideSpeed * Time.deltaTime * dir;
			// Snapping within near ends the slide exactly on the lane x.
			if(Mathf.Abs(tr.position.x - targ.x) < near){
				movingStatus = 0;
				tr.position = targ;
			}
		}
	}
	
}
