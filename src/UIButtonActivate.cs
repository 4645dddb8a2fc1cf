using UnityEngine;

/// <summary>
/// Button that will activate the specified target.
/// </summary>

[AddComponentMenu("NGUI/Interaction/Button Activate")]
public class UIButtonActivate : MonoBehaviour
{
	public GameObject target;
	public bool state = true;

	void OnClick ()
	{
		// A null target makes the click do nothing. The state field picks show or hide.
		if (target != null) NGUITools.SetActive(target, state);
	}
}
