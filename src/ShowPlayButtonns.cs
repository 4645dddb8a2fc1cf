using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// When enabled, shows two buttons and hides a green image if the tutorial is recorded as done, and
/// does the reverse otherwise.
/// </summary>
public class ShowPlayButtonns : MonoBehaviour {
	
	public Image greenImage;
	public GameObject butt1;
	public GameObject butt2;
	private bool tutDone;
	private void OnEnable(){
		// A missing key is first stored as false, so a new player sees the unfinished state.
		if (!PlayerPrefsHelper.HasKey("newTutorDone"))
		{
			PlayerPrefsHelper.SetBool("newTutorDone", false);
		}
		tutDone = PlayerPrefsHelper.GetBool("newTutorDone");
		if (tutDone == true) 
		{
			greenImage.enabled = false;
			butt1.SetActive(true);
			butt2.SetActive(true);

		}else{
			greenImage.enabled = true;
			butt1.SetActive(false);
			butt2.SetActive(false);
		}
	}
}
