/*
 * Gives the OnRope and WebOff names empty bodies, so calls to them do nothing.
 */
using UnityEngine;

public class AnimatorStab : MonoBehaviour {

	void OnRope()
	{
	}
	
	void WebOff()
	{
	}
}
