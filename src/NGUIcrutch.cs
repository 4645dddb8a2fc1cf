using UnityEngine;

/// <summary>
/// Holds only a number set in the inspector.
/// </summary>
public class NGUIcrutch : MonoBehaviour {
	public int num;
	
}
