using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the bot's progress toward the multiplayer target score and sets the player and opponent
/// names. When the reported total reaches the target, it marks that the opponent collected the
/// bonuses and ends the game scene through Gener.
/// </summary>
public class botBonusText : MonoBehaviour {

	Text txt;
	
	public Text PlayerNameText;
	public Text EnemyNameText;
	
	void Start () {
		txt = GetComponent<Text>();
		txt.text = "0 / " + Glob.instanse.MultiNeedScore.ToString();
		StaticEvents.onBotGotBonus += WriteBonus;
		
		if(PlayerPrefsHelper.HasKey("PlayerName")){
			Glob.instanse.yourName = PlayerPrefsHelper.GetString("PlayerName", string.Empty);
		}
		PlayerNameText.text = Glob.instanse.yourName;
		
		// Without a non-empty name list, the existing enemyName is kept.
		if(Glob.instanse.opponentNames != null && Glob.instanse.opponentNames.Count > 0){
			Glob.instanse.enemyName = Glob.instanse.opponentNames[Random.Range(0,Glob.instanse.opponentNames.Count)];
		}
		EnemyNameText.text = Glob.instanse.enemyName;
	}
	
	void OnDestroy () {
		// The event is static, so the handler must be removed when this label goes away.
		StaticEvents.onBotGotBonus -= WriteBonus;
	}
	
	void WriteBonus(int bon) {
	// The display is capped at the target: with a target of 100 and a total of 110 it reads "100 /
	// 100".
	if(bon<Glob.instanse.MultiNeedScore){
		txt.text = bon.ToString() + " / " + Glob.instanse.MultiNeedScore.ToString();
	}else{
		txt.text = Glob.instanse.MultiNeedScore.ToString() + " / " + Glob.instanse.MultiNeedScore.ToString();
	}
		// With 10 points per coin and a target of 50, the fifth coin ends the game.
		if(bon >= Glob.instanse.MultiNeedScore){
			Glob.instanse.OppGotBonuses = true;
			Gener.Instance.EndGameScene();
		}
	}
}
