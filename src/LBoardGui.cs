/*
 * Handles the leaderboard's name field and panel. It saves the typed name as PlayerName and
 * rewrites the player's own row, and opens the panel scrolled to that row.
 */
using UnityEngine;
using UnityEngine.UI;

public class LBoardGui : MonoBehaviour {

	public InputField nameInput;
	public Text placeHolder;
	public Text inputText;

	public LeaderBoardController LB;
	public GameObject LeaderBoardPanel;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void OnInput(){
		inputText.horizontalOverflow = HorizontalWrapMode.Wrap;
	}

	public void ChangeButtonClicked(){
		nameInput.ActivateInputField ();
	}

	public void OnEndInput(){
		PlayerPrefsHelper.SetString ("PlayerName", inputText.text);
		string space = "  ";
		// Ranks 1 to 9 get two leading spaces so they line up with two-digit ranks.
		if (LB.myIndex > 8) {
			space = string.Empty;
		}
		LB.LabelsOfMen [LB.myIndex].NameLabel.text = space + (LB.myIndex + 1).ToString () + ".   " + inputText.text;
	}

	public void OpenLeaderBoard(){
		LeaderBoardPanel.SetActive (true);
		LB.ForceDrag (LB.myIndex);
		// SetSlider repeats the drag 0.1 seconds later, and Invoke finds it by name.
		Invoke ("SetSlider", 0.1f);
	}

	void SetSlider(){
		LB.ForceDrag (LB.myIndex);
	}

	public void CloseLeaderBoard(){
		LeaderBoardPanel.SetActive (false);

	}
}
