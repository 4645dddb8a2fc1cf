using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Fills the end-of-game panel when it is enabled: it shows the win or loss text from the global
/// isWinner flag, hides enemyScore and writes each side's name next to the text copied from the
/// score labels. Disabling hides both result texts.
/// </summary>
public class WriteEndText : MonoBehaviour {
	public GameObject winText;
	public GameObject lostText;
	
	public GameObject enemyScore;
	public Text yourScoreText;
	public Text enemyScoreText;
	
	public Text plScore;
	public Text oppScore;
	
	void OnEnable () {
		winText.SetActive(Glob.instanse.isWinner);
		lostText.SetActive(!Glob.instanse.isWinner);
		enemyScore.SetActive(false);

		// The score is copied from the label's text as it stands, with two spaces after the colon.
		yourScoreText.text = Glob.instanse.yourName + ":  " + plScore.text;
		enemyScoreText.text = Glob.instanse.enemyName + ":  " + oppScore.text;
	}

	void OnDisable () {
		winText.SetActive(false);
		lostText.SetActive(false);
	}
}
