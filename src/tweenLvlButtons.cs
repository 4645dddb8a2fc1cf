/*
 * On each enable, shows the total star count and hides the energy timer once InfinityEnergy is
 * set.
 */
using UnityEngine;
using UnityEngine.UI;

public class tweenLvlButtons : MonoBehaviour {

	public Text StarText;
	public GameObject EnergyTimer;
	


	void OnEnable(){
		StarText.text = MenuLvlController.Instance.CountAllStars().ToString();
		EnergyTimer.SetActive (!PlayerPrefsHelper.GetBool ("InfinityEnergy"));
	}



}
