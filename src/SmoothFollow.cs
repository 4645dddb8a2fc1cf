/*
 * Trails Target each frame: yaw and height ease toward the target's, the object sits Distance
 * behind along the eased yaw, then faces it.
 */
using UnityEngine;

public class SmoothFollow : MonoBehaviour
{

	public Transform Target;
    public float Distance = 10.0f;
    public float Height = 5.0f;
    public float HeightDamping = 2.0f;
    public float RotationDamping = 3.0f;

	void Start()
	{
	
	}

    void LateUpdate ()
	{
		if (Target == null)
			return;
				
		float wantedRotationAngle = Target.eulerAngles.y;
		float wantedHeight = Target.position.y + Height;  
		
		float currentRotationAngle = transform.eulerAngles.y;
		float currentHeight = transform.position.y;
		
		// LerpAngle eases across the 0/360 wrap; at 60 fps and damping 3, each frame closes about
		// 5% of the gap.
		currentRotationAngle = Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle, RotationDamping * Time.deltaTime);
		currentHeight = Mathf.Lerp (currentHeight, wantedHeight, HeightDamping * Time.deltaTime);
		
		Quaternion currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);
		
		// Set the position of the camera 
		transform.position += Target.position - transform.position;						
		transform.position -= currentRotation * Vector3.forward * Distance;        
		// Keeps x and z, swapping y for the eased height.
		transform.position += new Vector3(0, currentHeight - transform.position.y, 0);

		// Always look at the target
		transform.LookAt (Target);				
	}
}
