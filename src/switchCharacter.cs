/*
 * Runs a picker for three characters. It shows the chosen one in both the game and menu views,
 * cycles each character's skins through material arrays, prices locked skins and sells them for
 * saved stars. It also spends saved upgrade points on three bonuses. All state lives in
 * PlayerPrefs: the character, each skin index, unlock flags, the star balance, upgrade points, and
 * bonus timers and levels. Start has to run before the picker buttons, because it loads that state
 * and applies the saved skins.
 */
using UnityEngine;
using UnityEngine.UI;

public class switchCharacter : MonoBehaviour{


	public UIEventTrigger[] AllUpgradeButton;
	public GameObject Menu;
	/// <summary>
	/// Index 0 is magnet, 1 shield and 2 double score. Each upgrade adds 0.2, so five upgrades fill
	/// a slider to 1.
	/// </summary>
	public Slider[] BonuseSliders;
	public GameObject SpiderMan;
	public GameObject SpiderGirl;
	public GameObject SpiderAfro;
	public GameObject MenuSpider;
	public GameObject MenuGirl;
	public GameObject MenuAfro;


	[Header("Textures")]
	public SkinnedMeshRenderer SpiderMesh;
	public SkinnedMeshRenderer GirlMesh;
	public SkinnedMeshRenderer AfroMesh;


	/// <summary>
	/// Each material array is indexed by its character's skin number, and its length sets how many
	/// skins that character cycles through.
	/// </summary>
	public SkinnedMeshRenderer MenuSpiderMesh, MenuGirlMesh, MenuAfroMesh;
	public Material[] SpidermanMat, GirlMat, AfroMat;

	[Header("Money")]
	public Text StarCount;
	public Text SkinPrice;

	public GameObject SkinPriceImage;

	[Space(5f)]
	public Image[] UpgradeButtons;
	public Sprite StandartPlus, GreenPlus;
	/// <summary>
	/// Scratch arrays for switchGirlMaterial, because the girl meshes have two material slots and
	/// both are replaced.
	/// </summary>
	private Material[] girlCurMat, menuGirlCurMat;

	[Space(5f)]
	public GameObject PlayButton, BuyButton;


	/// <summary>
	/// Current skin index per character; -1 until Start loads them.
	/// </summary>
	int spiderSkinNum = -1, girlSkinNum = -1, afroSkinNum = -1;
	/// <summary>
	/// Selected character, 0 to 2, kept in step with the Character pref.
	/// </summary>
	int charNum = -1;

	/// <summary>
	/// These strings match the cases UpgradeBonuse switches on.
	/// </summary>
	[HideInInspector]
	public string MagnetName = "magnet";
	[HideInInspector]
	public string DoubleScoreName = "doubleScore";
	[HideInInspector]
	public string Sheid = "shield";
	/// <summary>
	/// Timer used before any upgrade. Each upgrade adds INCREASE_BONUSE_TIME, so the first one
	/// stores 5 + 5 = 10.
	/// </summary>
	public const int DEFAULT_BONUSE_TIME = 5;
	public const int INCREASE_BONUSE_TIME = 5;

	void Start(){
		// Levels saved by upgrade; the shield's level is read from SheidValue, the same key
		// upgrade writes.
		BonuseSliders[0].value = PlayerPrefs.GetFloat ("MagnetValue", 0);
		BonuseSliders[1].value = PlayerPrefs.GetFloat ("SheidValue", 0);
		BonuseSliders[2].value = PlayerPrefs.GetFloat ("DoubleScoreValue", 0);



		charNum = PlayerPrefs.GetInt ("Character",0);
		// Indices load one lower because the forward switchSkin calls below step up by one. A
		// saved 2 loads as 1 and returns to 2 with its material applied, and a saved 0 goes -1
		// then 0.
		spiderSkinNum = PlayerPrefs.GetInt ("SpiderSkin", 0)-1;
		girlSkinNum = PlayerPrefs.GetInt ("GirlSkin", 0)-1;
		afroSkinNum = PlayerPrefs.GetInt ("AfroSkin", 0)-1;

		StarCount.text = PlayerPrefs.GetInt ("MoneyBox", 0).ToString ();

		// Each call runs checkSkin; setStartModel then sets the Play, Buy and price state from
		// the chosen character's skin.
		switchSkin (true, 2);
		switchSkin (true, 1);
		switchSkin (true, 0);

		setStartModel ();


	
	}

	/// <summary>
	/// Unity runs OnEnable before Start, so on the first enable CheckBonuse sees the sliders'
	/// inspector values, not the saved ones.
	/// </summary>
	void OnEnable(){
		CheckBonuse ();
	}


	/// <summary>
	/// Renderer.materials returns a copy, so both slots are set in the copy and the whole array is
	/// assigned back. girlSkinNum must already be a valid GirlMat index.
	/// </summary>
	void switchGirlMaterial(){
		girlCurMat = GirlMesh.materials;
		menuGirlCurMat = MenuGirlMesh.materials;

		girlCurMat [0] = GirlMat [girlSkinNum];
		girlCurMat [1] = GirlMat [girlSkinNum];

		menuGirlCurMat [0] = GirlMat [girlSkinNum];
		menuGirlCurMat [1] = GirlMat [girlSkinNum];

		GirlMesh.materials = girlCurMat;
		MenuGirlMesh.materials = menuGirlCurMat;

	}

	/// <summary>
	/// isUnlockedSkin writes the price into SkinPrice as it runs, so the price image shown here
	/// carries the current skin's price.
	/// </summary>
	void checkSkin(int charNum, int skinNum){
		bool isUnlockedSkin = this.isUnlockedSkin (charNum, skinNum);
		SkinPriceImage.SetActive (!isUnlockedSkin);

		PlayButton.SetActive (isUnlockedSkin);
		BuyButton.SetActive (!isUnlockedSkin);
	}

	/// <summary>
	/// Shows the saved character in both views and writes its index back. Any other value sets
	/// charNum to 0 and checks skin 0 of character 0, but changes no active objects.
	/// </summary>
	void setStartModel(){
				
		switch (charNum) {
		case 1:
			SpiderMan.SetActive (false);
			SpiderGirl.SetActive (true);
			SpiderAfro.SetActive (false);
			MenuSpider.SetActive (false);
			MenuGirl.SetActive (true);
			MenuAfro.SetActive (false);

			PlayerPrefs.SetInt ("Character", 1);

			checkSkin (1, girlSkinNum);

			break;
		case 2:
			SpiderMan.SetActive (false);
			SpiderGirl.SetActive (false);
			SpiderAfro.SetActive (true);
			MenuSpider.SetActive (false);
			MenuGirl.SetActive (false);
			MenuAfro.SetActive (true);

			PlayerPrefs.SetInt ("Character", 2);

			checkSkin (2, afroSkinNum);

			break;
		case 0:
			SpiderMan.SetActive (true);
			SpiderGirl.SetActive (false);
			SpiderAfro.SetActive (false);
			MenuSpider.SetActive (true);
			MenuGirl.SetActive (false);
			MenuAfro.SetActive (false);

			PlayerPrefs.SetInt ("Character", 0);

			checkSkin (0, spiderSkinNum);

			break;
		default:
			charNum = 0;
			checkSkin (0, 0);

			break;
		}

	}

	/// <summary>
	/// Reads the unlock flag under "Skin" + character + skin, so character 1, skin 2 reads
	/// "Skin12". A locked skin also sets SkinPrice, which BuySkin later parses. Prices rise by
	/// 1000, 2000 and 3000 per skin for characters 0, 1 and 2.
	/// </summary>
	bool isUnlockedSkin(int charNum, int skinNum){
		switch (charNum) {
		case 0: {
				switch (skinNum) {
				case 0:
					if (PlayerPrefsHelper.GetBool ("Skin" + charNum + skinNum)) {
						return true;
					} else {
						// Character 0's first skin counts as unlocked whether or not its flag is
						// set, and it shows no price.
						SkinPrice.text = string.Empty;
						return true;
					}
				case 1:
					if (PlayerPrefsHelper.GetBool ("Skin" + charNum + skinNum)) {
						return true;
					} else {
						SkinPrice.text = "1000";
						return false;
					}
				case 2:
					if (PlayerPrefsHelper.GetBool ("Skin" + charNum + skinNum)) {
						return true;
					} else {
						SkinPrice.text = "2000";
						return false;
					}
				case 3:
					if (PlayerPrefsHelper.GetBool ("Skin" + charNum + skinNum)) {
						return true;
					} else {
						SkinPrice.text = "3000";
						return false;
					}
				default:					
					break;
				}
			}

			break;
		case 1: {
				switch (skinNum) {
				case 0:
					if (PlayerPrefsHelper.GetBool ("Skin" + charNum + skinNum)) {						
						return true;
					} else {
						SkinPrice.text = "2000";	
						return false;
					}
				case 1:
					if (PlayerPrefsHelper.GetBool ("Skin" + charNum + skinNum)) {
						return true;
					} else {
						SkinPrice.text = "4000";
						return false;
					}
				case 2:
					if (PlayerPrefsHelper.GetBool ("Skin" + charNum + skinNum)) {
						return true;
					} else {
						SkinPrice.text = "6000";
						return false;
					}
				case 3:
					if (PlayerPrefsHelper.GetBool ("Skin" + charNum + skinNum)) {
						return true;
					} else {
						SkinPrice.text = "8000";
						return false;
					}
				default:		
					break;
				}
			}
			break;
		case 2: {
				switch (skinNum) {
				case 0:
					if (PlayerPrefsHelper.GetBool ("Skin" + charNum + skinNum)) {						
						return true;
					} else {
						SkinPrice.text = "3000";	
						return false;
					}
				case 1:
					if (PlayerPrefsHelper.GetBool ("Skin" + charNum + skinNum)) {
						return true;
					} else {
						SkinPrice.text = "6000";
						return false;
					}
				case 2:
					if (PlayerPrefsHelper.GetBool ("Skin" + charNum + skinNum)) {
						return true;
					} else {
						SkinPrice.text = "9000";
						return false;
					}
				case 3:
					if (PlayerPrefsHelper.GetBool ("Skin" + charNum + skinNum)) {
						return true;
					} else {
						SkinPrice.text = "12000";
						return false;
					}
				default:					
					break;
				}
			}
			break;
		default:
			break;
		}

		// Reached for a character outside 0 to 2 or a skin outside 0 to 3, which counts as locked.
		CDebug.LogError ("skin not found");

		return false;
	}

	/// <summary>
	/// dir true steps forward and false steps back, wrapping at both ends. With four materials,
	/// index 3 forward becomes 0 and index 0 back becomes 3. The material then goes to the game and
	/// menu meshes, the buy state is refreshed and the index is saved.
	/// </summary>
	void switchSkin(bool dir, int charNum){
		

		switch (charNum) {
		case 0: 			
			if (dir) {
				if (spiderSkinNum + 1 < SpidermanMat.Length) {
					spiderSkinNum++;
					SpiderMesh.material = SpidermanMat [spiderSkinNum];
					MenuSpiderMesh.material = SpidermanMat [spiderSkinNum];

					checkSkin (0, spiderSkinNum);
				} else {
					spiderSkinNum = 0;
					SpiderMesh.material = SpidermanMat [spiderSkinNum];
					MenuSpiderMesh.material = SpidermanMat [spiderSkinNum];

					checkSkin (0, spiderSkinNum);
				}
			} else {
				if (spiderSkinNum - 1 >= 0) {
					spiderSkinNum--;
					SpiderMesh.material = SpidermanMat [spiderSkinNum];
					MenuSpiderMesh.material = SpidermanMat [spiderSkinNum];

					checkSkin (0, spiderSkinNum);
				} else {
					spiderSkinNum = SpidermanMat.Length - 1;
					SpiderMesh.material = SpidermanMat [spiderSkinNum];
					MenuSpiderMesh.material = SpidermanMat [spiderSkinNum];

					checkSkin (0, spiderSkinNum);
				}
			}
			PlayerPrefs.SetInt ("SpiderSkin", spiderSkinNum);

			break;
		case 1: 
			if (dir) {
				if (girlSkinNum + 1 < GirlMat.Length) {
					girlSkinNum++;
					// switchGirlMaterial reads girlSkinNum, so the index must change before the
					// call.
					switchGirlMaterial ();
					checkSkin (1, girlSkinNum);
				} else {
					girlSkinNum = 0;
					switchGirlMaterial ();
					checkSkin (1, girlSkinNum);
				}
			} else {
				if (girlSkinNum - 1 >= 0) {
					girlSkinNum--;
					switchGirlMaterial ();
					checkSkin (1, girlSkinNum);
				} else {
					girlSkinNum = GirlMat.Length - 1;
					switchGirlMaterial ();
					checkSkin (1, girlSkinNum);
				}
			}
			PlayerPrefs.SetInt ("GirlSkin", girlSkinNum);

			break;
		case 2: 			
			if (dir) {
				if (afroSkinNum + 1 < AfroMat.Length) {
					afroSkinNum++;
					AfroMesh.material = AfroMat [afroSkinNum];
					MenuAfroMesh.material = AfroMat [afroSkinNum];
					checkSkin (2, afroSkinNum);
				} else {
					afroSkinNum = 0;
					AfroMesh.material = AfroMat [afroSkinNum];
					MenuAfroMesh.material = AfroMat [afroSkinNum];
					checkSkin (2, afroSkinNum);
				}
			} else {
				if (afroSkinNum - 1 >= 0) {
					afroSkinNum--;
					AfroMesh.material = AfroMat [afroSkinNum];
					MenuAfroMesh.material = AfroMat [afroSkinNum];
					checkSkin (2, afroSkinNum);
				} else {
					afroSkinNum = AfroMat.Length - 1;
					AfroMesh.material = AfroMat [afroSkinNum];
					MenuAfroMesh.material = AfroMat [afroSkinNum];
					checkSkin (2, afroSkinNum);
				}
			}
			PlayerPrefs.SetInt ("AfroSkin", afroSkinNum);
			break;
		default:			
			break;
		}

	
	}

	/// <summary>
	/// Skin buttons act only on the currently selected character.
	/// </summary>
	public void NextSkin(){				
		switchSkin (true, charNum);
	}

	public void PrevSkin(){
		switchSkin (false, charNum);
	}


	/// <summary>
	/// Cycles 0 to 1 to 2 to 0 starting from the charNum field, and changes only the pref; charNum
	/// follows when countPlayer runs.
	/// </summary>
	void nextChar(){
		switch (charNum) {
		case 0:
			SpiderMan.SetActive (false);
			SpiderGirl.SetActive (true);
			SpiderAfro.SetActive (false);
			MenuSpider.SetActive (false);
			MenuGirl.SetActive (true);
			MenuAfro.SetActive (false);

			PlayerPrefs.SetInt ("Character", 1);

			checkSkin (1, girlSkinNum);

			break;
		case 1:
			SpiderMan.SetActive (false);
			SpiderGirl.SetActive (false);
			SpiderAfro.SetActive (true);
			MenuSpider.SetActive (false);
			MenuGirl.SetActive (false);
			MenuAfro.SetActive (true);

			PlayerPrefs.SetInt ("Character", 2);

			checkSkin (2, afroSkinNum);

			break;
		case 2:
			SpiderMan.SetActive (true);
			SpiderGirl.SetActive (false);
			SpiderAfro.SetActive (false);
			MenuSpider.SetActive (true);
			MenuGirl.SetActive (false);
			MenuAfro.SetActive (false);

			PlayerPrefs.SetInt ("Character", 0);

			checkSkin (0, spiderSkinNum);

			break;
		default:
			charNum = 0;
			checkSkin (0, 0);

			break;
		}
	}

	void prevChar(){

		// Starts from the saved pref, not charNum, and cycles 0 to 2 to 1 to 0. A pref outside 0
		// to 2 matches no case and changes nothing.
		switch (PlayerPrefs.GetInt ("Character", 0)) {
		case 0:
			SpiderMan.SetActive (false);
			SpiderGirl.SetActive (false);
			SpiderAfro.SetActive (true);
			MenuSpider.SetActive (false);
			MenuGirl.SetActive (false);
			MenuAfro.SetActive (true);

			PlayerPrefs.SetInt ("Character", 2);  

			checkSkin (2, afroSkinNum);

			break;
		case 1:
			SpiderMan.SetActive (true);
			SpiderGirl.SetActive (false);
			SpiderAfro.SetActive (false);
			MenuSpider.SetActive (true);
			MenuGirl.SetActive (false);
			MenuAfro.SetActive (false);

			PlayerPrefs.SetInt ("Character", 0);  

			checkSkin (0, spiderSkinNum);

			break;
		case 2:
			SpiderMan.SetActive (false);
			SpiderGirl.SetActive (true);
			SpiderAfro.SetActive (false);
			MenuSpider.SetActive (false);
			MenuGirl.SetActive (true);
			MenuAfro.SetActive (false);

			PlayerPrefs.SetInt ("Character", 1);

			checkSkin (1, girlSkinNum);

			break;
		}

	}

	/// <summary>
	/// countPlayer has to run after the switch, because nextChar and prevChar update only the pref.
	/// </summary>
	public void NextCharacter(){
		nextChar ();
		countPlayer ();
	}

	public void PrevCharacter(){
		prevChar ();
		countPlayer ();
	}
		

	void countPlayer(){
		// GetInt without a default returns 0 when the key is missing.
		charNum = PlayerPrefs.GetInt ("Character");
	}

	/// <summary>
	/// Example: the first magnet upgrade spends one point and saves MagnetTimer 10 and MagnetValue
	/// 0.2. A full slider spends nothing, and the icons are still refreshed.
	/// </summary>
	void upgrade(int num, string bonuseKey, string bonuseValueKey){
		if (BonuseSliders [num].value < 1f) {
			BonuseSliders [num].value += 0.2f;
			PlayerPrefs.SetInt ("UpgradeCount", PlayerPrefs.GetInt ("UpgradeCount") - 1);
			int lastValue = PlayerPrefs.GetInt (bonuseKey, DEFAULT_BONUSE_TIME);
			int inc = lastValue + INCREASE_BONUSE_TIME;
			PlayerPrefs.SetInt (bonuseKey, inc);
			PlayerPrefs.SetFloat (bonuseValueKey, BonuseSliders [num].value);
		}
		CheckBonuse ();
	}

	/// <summary>
	/// Does nothing without points. An unknown name only logs an error.
	/// </summary>
	public void UpgradeBonuse(string bonuseName){
		CheckBonuse ();

		if (PlayerPrefs.GetInt ("UpgradeCount", 0) > 0) {
			switch (bonuseName) {
			case "magnet":
				upgrade (0, "MagnetTimer", "MagnetValue");
				break;
			case "shield":
				upgrade	 (1, "ShieldTimer", "SheidValue");
				break;
			case "doubleScore":
				upgrade (2, "DoubleScoreTimer", "DoubleScoreValue");
				break;
			default:
				CDebug.LogError ("bonuse not found");
				break;
			}		
		}
	}

	/// <summary>
	/// Pairs UpgradeButtons[i] with BonuseSliders[i], so there must be at least as many sliders as
	/// buttons. With points left, only buttons whose slider isn't full get the green plus.
	/// </summary>
	void CheckBonuse(){

		if (PlayerPrefs.GetInt ("UpgradeCount", 0) > 0) {

			for (int i = 0; i < UpgradeButtons.Length; i++) {
				if (BonuseSliders [i].value < 1f) {
					UpgradeButtons [i].sprite = GreenPlus;
				} else {
					UpgradeButtons [i].sprite = StandartPlus;
				}
			}
		} else {
			for (int i = 0; i < UpgradeButtons.Length; i++) {
				UpgradeButtons [i].sprite = StandartPlus;
			}

		}
	}

	/// <summary>
	/// The price comes from SkinPrice, set by the last isUnlockedSkin call. With 2500 stars, a 2000
	/// skin leaves 500, unlocks the flag for the current character and skin, and swaps Buy for
	/// Play.
	/// </summary>
	void BuySkin(){		
		int price = int.Parse (SkinPrice.text);
		if (PlayerPrefs.GetInt ("MoneyBox") >= price) {
			switch (charNum) {
			case 0:
				PlayerPrefsHelper.SetBool ("Skin" + charNum + spiderSkinNum, true);
				break;
			case 1:
				PlayerPrefsHelper.SetBool ("Skin" + charNum + girlSkinNum, true);
				break;
			case 2:
				PlayerPrefsHelper.SetBool ("Skin" + charNum + afroSkinNum, true);
				break;
			default:
				break;
			}

			PlayerPrefs.SetInt ("MoneyBox", PlayerPrefs.GetInt ("MoneyBox") - price);
			SkinPriceImage.SetActive (false);
			StarCount.text = PlayerPrefs.GetInt ("MoneyBox").ToString ();
			
			BuyButton.SetActive (false);
			PlayButton.SetActive (true);
		} else {
			// Flashes the star count red, then back to white through tweenStarCountColor; ignoring
			// time scale lets this run while time is paused.
			LeanTween.colorText (StarCount.gameObject.GetComponent<RectTransform> (), Color.red, 0.2f).setOnComplete (tweenStarCountColor).setIgnoreTimeScale (true);
		}
	}

	public void tweenStarCountColor(){
		LeanTween.colorText (StarCount.gameObject.GetComponent<RectTransform> (), Color.white, 0.2f).setIgnoreTimeScale (true);

	}

	/// <summary>
	/// Shrinks the Buy button to half size and back, 0.15 seconds each, and only then calls
	/// BuySkin, about 0.3 seconds after the click.
	/// </summary>
	public void BuySkinClick(){
		LeanTween.scale (BuyButton, Vector3.one / 2, 0.15f).setOnComplete (buyButtonTween).setIgnoreTimeScale (true);
	}

	void buyButtonTween(){
		LeanTween.scale (BuyButton, Vector3.one, 0.15f).setOnComplete (BuySkin).setIgnoreTimeScale (true);
	}
}
