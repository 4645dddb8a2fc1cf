/*
 * Reacts to player trigger contacts by the other object's tag. Road and cube hits play a sound and
 * end the run through Gener. Coins add score. Pickups set shield, extra life, double score or
 * magnet state and swap the bonus icon. Pickup durations come from preferences at Start, falling
 * back to switchCharacter's default. Staying inside an object named zona keeps Gener's down flags
 * set.
 */
using UnityEngine;
using UnityEngine.UI;


public class PlayerDetected : MonoBehaviour {


	public BoxCollider box;
	public GameObject ShieldGO;

	private bool Live;
	private int shieldTimer;
	private int doubleScoreTimer;
	private int magnetTimer;

	public GameObject[] lifes;

	private bool isDoubleBonuse = false;

	public GameObject Magnet;

	public Image BonuseImage;

	public Sprite[] BonuseSprites;

	// Use this for initialization
	void Start () {

		Live = true;

		shieldTimer = PlayerPrefs.GetInt ("ShieldTimer", switchCharacter.DEFAULT_BONUSE_TIME);
		magnetTimer = PlayerPrefs.GetInt ("MagnetTimer", switchCharacter.DEFAULT_BONUSE_TIME);
		doubleScoreTimer = PlayerPrefs.GetInt ("DoubleScoreTimer", switchCharacter.DEFAULT_BONUSE_TIME);
	}






	void OnTriggerEnter(Collider col){

		switch (col.gameObject.tag) {
		case "Road":
			SoundPlayer.Instance.Play ("downfall", 1f);

			// Live blocks repeated EndFunc calls from contacts within 0.2 s, and ResLive re-arms
			// it.
			if (Live) {
				Live = false;
				Gener.Instance.EndFunc (false);
				Invoke ("ResLive", 0.2f);
			}

			break;
		case "Cube":
			SoundPlayer.Instance.Play ("ads kill", 1f);

			if (Live) {
				Live = false;
				Gener.Instance.EndFunc (false);
				Invoke ("ResLive", 0.2f);
			}

			break;
		case "Bomb":
			// Bombs end the run only when no shield is active, and they skip the Live guard. Under
			// the shield a bomb counts toward a bomb level's goal.
			if (!Gener.Instance.ShieldBool) {
				Gener.Instance.EndFunc (false);
			} else {
				Gener.Instance.BombCountSwitch ();
			}

			break;
		case "Bonus":
			// A bonus is worth 10 points, or 20 while double score is active.
			GameController.Instance.AddScoreCount (isDoubleBonuse ? 20 : 10);
			break;
		case "Shield":
			SoundPlayer.Instance.Play ("bonuse", 1f);
			Gener.Instance.ShieldTimer = shieldTimer;
			GameLearnController.Instance.StartShieldTween (gameObject);
			BonuseImage.sprite = BonuseSprites [1];
			break;
		case "Health":
			int r = Gener.Instance.LifeImg.Count;
			// r is the current life count, with zero treated as 1. With one life, lifes[1] is
			// shown and added, and at three lives nothing happens.
			r = r == 0 ? 1 : r;
			if (r < 3) {
				SoundPlayer.Instance.Play ("bonuse", 1f);
				lifes [r].SetActive (true);
				Gener.Instance.LifeImg.Add (lifes [r]);
			}
			break;

		case "DoubleScore":
			SoundPlayer.Instance.Play ("bonuse", 1f);
			isDoubleBonuse = true;
			// Cancelling first restarts the timer, so a second pickup extends the effect instead
			// of ending it early.
			CancelInvoke ("disableDoubleScore");
			Invoke ("disableDoubleScore", PlayerPrefs.GetInt ("DoubleScoreTimer", switchCharacter.DEFAULT_BONUSE_TIME));
			BonuseImage.sprite = BonuseSprites [2];
			// Double score and magnet reuse Gener's ShieldTimer and the shield tween, each with
			// its own stored duration.
			Gener.Instance.ShieldTimer = doubleScoreTimer;
			GameLearnController.Instance.StartShieldTween (gameObject);
			break;

		case "Magnet":
			SoundPlayer.Instance.Play ("bonuse", 1f);
			Magnet.gameObject.GetComponent<starsMagnet> ().StartCoroutine ("ActivateMagnet");
			BonuseImage.sprite = BonuseSprites [0];
			Gener.Instance.ShieldTimer = magnetTimer;
			GameLearnController.Instance.StartShieldTween (gameObject);

			break;
		default:
			break;
		}
	}

	void	OnTriggerStay(Collider col){


		if (col.gameObject.name == "zona") {

			// Runs every physics step while inside the zone, so the flags are set again even after
			// something clears them.
			Gener.Instance.DownBool = true;
			Gener.Instance.Down = true;
		}

	}



	void ResLive()
	{
		Live = true;
	}

	void disableDoubleScore()
	{
		isDoubleBonuse = false;
	}

}
