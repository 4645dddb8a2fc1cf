using UnityEngine;

/// <summary>
/// Destroys its GameObject three seconds after it starts.
/// </summary>
public class ParticleUidi : MonoBehaviour {

	// Use this for initialization
	void Start () {

		Destroy (gameObject, 3f);

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
