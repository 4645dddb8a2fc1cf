/*
 * Receives animation events. End clears the downww flag on the Gener component at the root of the
 * hierarchy.
 */
using UnityEngine;

public class PlayerAnimatorControl : MonoBehaviour {



	public void LeftAnimEvent()
	{
	}

	public void RightAnimEvent()
	{
	}

	void End()
	{
		transform.root.gameObject.GetComponent<Gener> ().downww = false;
	}

}
