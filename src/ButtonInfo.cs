/*
 * Drives one level-select button. Lock sets the star icons, the arrow sprite and a private open
 * flag. ClickBtn later reads that flag: an open level starts when stored energy remains or a paid
 * or infinite-energy flag is set, and otherwise a popup appears. Clicking a locked button only
 * plays a sound.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonInfo : MonoBehaviour {
	public int LlvNumber;
	public Sprite NormalImg;
	public Sprite Star;
	public Sprite StarNone;
	public Sprite StarBlock;
	public Image[] StarCount;
	public Image LvlLock;
	public GameObject Popup;
	public GameObject RequiredStars;

	[Space(10)]
	public Image ArrowImg;
	public Sprite ActiveArrow;
	public Sprite DeactivArrow;

	private bool OpenLvl;



	void Start () {
	}

	public void ClickBtn()
	{
		if (OpenLvl) {
			// Iteration defaults to 10 when unset. The count is decremented after loading even
			// when a flag, not the count, allowed the click.
			if (PlayerPrefsHelper.GetInt ("Iteration", 10) > 0 || PlayerPrefsHelper.GetBool ("Paid") || PlayerPrefsHelper.GetBool ("InfinityEnergy")) {
				PlayerPrefs.SetInt ("Lvl", LlvNumber);
				MenuLvlController.Instance.LoadLvl (LlvNumber);
				PlayerPrefsHelper.SetInt ("Iteration", PlayerPrefsHelper.GetInt ("Iteration", 10) - 1);
				StoreTimerController.Instance.EnergyCount = PlayerPrefsHelper.GetInt ("Iteration", 10);
			} else {
				EnablePopup ();
			}
		} else {
			SoundPlayer.Instance.Play ("wrong", 1f);
		}
	}

	void EnablePopup()
	{
		Popup.SetActive (true);
	}


	public void Lock(bool enabl, int star)
	{

		if (!enabl) {
			for (int i = 0; i < StarCount.Length; i++) {
				RequiredStars.SetActive (true);
				// Locked buttons hide every star except index 1, which shows the StarBlock sprite.
				if (i != 1) {
					StarCount [i].enabled = false;
				} else {
					StarCount [i].sprite = StarBlock;
				}
			}
			if (ArrowImg != null)
				ArrowImg.sprite = DeactivArrow;
		} else {
			int intStar = 0;

			for (; intStar < StarCount.Length; intStar++) {
				RequiredStars.SetActive (false);
				StarCount [intStar].enabled = true;
				// star counts down once per icon, so star = 2 with three icons gives Star, Star,
				// StarNone.
				if (star > 0) {
					StarCount [intStar].sprite = Star;
				} else {
					StarCount [intStar].sprite = StarNone;
				}
				star--;
			}
			if (ArrowImg != null)
				ArrowImg.sprite = ActiveArrow;
		}
		OpenLvl = enabl;
	}
}
