/*
 * Animates the in-game UI of a level with LeanTween and routes button presses to the menu, the
 * level controller and the shop. Each button handler plays a press tween (shrink to half scale,
 * grow back) and performs its action only from the completion callback. The restart handlers spend
 * a stored "Iteration" count and open the shop panel when it runs out, unless "Paid" or
 * "InfinityEnergy" is set. Opening the shop unfolds five purchase cards, and each card shows its
 * life object once the store manager reports itself initialized. Update shows or hides the in-play
 * shop button from PlayerPrefs flags, and the remaining methods slide or rotate HUD elements.
 * Nearly every tween ignores time scale, so it still runs while the game is frozen at near-zero
 * time scale.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.Purchasing;

public class GameLearnController : MonoBehaviour {

	/// <summary>
	/// Set only by the first instance to wake; a later instance leaves it pointing at the first
	/// one.
	/// </summary>
	public static GameLearnController Instance;
	int LvlId = 0;
	/// <summary>
	/// Control scheme read from PlayerPrefs key "Controls" (default 3); Update uses it to pick
	/// which of the three tutorial flags gates the in-play shop button, and any value other than 1
	/// to 3 never shows the button.
	/// </summary>
	public int ControlID;

	/// <summary>
	/// Refilled from PlayerPrefs every frame in Update instead of being read once, so a tutorial
	/// finished elsewhere takes effect on the next frame.
	/// </summary>
	int TutorialEnable_1;
	int TutorialEnable_2;
	int TutorialEnable_3;

	public GameObject ShopBtn_2;
	int StartTimerId;
	int EndTimerId;

	public GameObject ShopBtn;
	public GameObject ShopPanel;
	public GameObject EndShopBtn;

	public GameObject RestartBtn;
	public GameObject RestartBtn_2;
	public GameObject MenuBtn;

	public GameObject RestartPausaBtn;
	public GameObject MenuPausaBtn;
	public GameObject BackPausaBtn;

	public GameObject TopOnePurchase;
	public GameObject CenterOnePurchase;
	public GameObject BottomOnePurchase;
	public GameObject OneLife;
	public GameObject TwoLife;
	public GameObject ThreeLife;
	public GameObject FourLife;
	public GameObject FiveLife;

	public GameObject TopTwoPurchase;
	public GameObject CenterTwoPurchase;
	public GameObject BottomTwoPurchase;

	public GameObject TopThreePurchase;
	public GameObject CenterThreePurchase;
	public GameObject BottomThreePurchase;

	public GameObject TopFourPurchase;
	public GameObject CenterFourPurchase;
	public GameObject BottomFourPurchase;

	public GameObject TopFivePurchase;
	public GameObject CenterFivePurchase;
	public GameObject BottomFivePurchase;

	public GameObject TimerGO;
	public GameObject StartTimPos;
	public GameObject EndTimPos;

	public GameObject ScoreGO;
	public GameObject OtherGO;
	public GameObject ShieldGO;

	/// <summary>
	/// Дополнительные информационные панели в игре
	/// </summary>
	public GameObject NextLvlPanel;
	public Image NextLvlImage;

	public GameObject ShopBackButton;
	public GameObject WarningBackButton;
	public GameObject WarningPanel;

	/// <summary>
	/// Shield target, captured by the first StartShieldTween call only.
	/// </summary>
	GameObject PlayerTarget;

	void Awake(){
		if(Instance == null){
			Instance = this;
		}
		ControlID = PlayerPrefsHelper.GetInt("Controls", 3);
	}


	/// <summary>
	/// Opens the shop from the in-play button: it freezes the game with a near-zero time scale,
	/// hides the menu, restart and resume buttons, calls pouseOn on the level controller's Gener,
	/// and then plays the press tween that ends by opening the shop panel. These tweens ignore time
	/// scale, so they still run while frozen; normal speed comes back only through
	/// EndShopBtnTweenEnd.
	/// </summary>
	public void ShopBtnTweenStart_2(){

		Time.timeScale = 0.000000001f;
		NGameMenu.Instance.menuButton.SetActive(false);
		NGameMenu.Instance.restartButton.SetActive(false);
		NGameMenu.Instance.playBackButton.SetActive(false);

		ControllerGrin.Instance.cont.GetComponent<Gener>().pouseOn();
		LeanTween.scale(ShopBtn_2, new Vector3(0.5f, 0.5f, 0.5f), 0.15f).setOnComplete(ShopBtnTweenProcess_2).setIgnoreTimeScale(true);
	}

	void ShopBtnTweenProcess_2(){
		LeanTween.scale(ShopBtn_2, new Vector3(1f, 1f, 1f), 0.15f).setOnComplete(ShopBtnTweenEnd).setIgnoreTimeScale(true);
	}

	/// <summary>
	/// Keeps the in-play shop button in step with the game each frame. It is hidden whenever the
	/// menu is not in Playing state or the level controller reports END. Otherwise it is shown once
	/// the tutorial for the current control scheme has stored 1, the pause button is visible and
	/// "Paid" is not set. The Playing branch never hides it while END is false, so once shown it
	/// stays until a press hides it or play ends.
	/// </summary>
	void Update(){
		if(NGameMenu.Instance.State != NGameMenu.NGameMenuState.Playing){
			if(ShopBtn_2.activeSelf){
				ShopBtn_2.SetActive(false);
			}

	} else{
			if(!ControllerGrin.Instance.cont.END){
				switch(ControlID) {
				case 1:
					TutorialEnable_1 = PlayerPrefsHelper.GetInt("Tutorial_1", 0);
					if(TutorialEnable_1 == 1 && NGameMenu.Instance.pauseButton.activeSelf && !ShopBtn_2.activeSelf && !PlayerPrefsHelper.GetBool("Paid")){
						ShopBtn_2.SetActive(true);
					}
					break;

				case 2:
					TutorialEnable_2 = PlayerPrefsHelper.GetInt("Tutorial_2", 0);
					if(TutorialEnable_2 == 1 && NGameMenu.Instance.pauseButton.activeSelf && !ShopBtn_2.activeSelf && !PlayerPrefsHelper.GetBool("Paid")){
						ShopBtn_2.SetActive(true);
					}
					break;

				case 3:
					TutorialEnable_3 = PlayerPrefsHelper.GetInt("Tutorial_3", 0);
					if(TutorialEnable_3 == 1 && NGameMenu.Instance.pauseButton.activeSelf && !ShopBtn_2.activeSelf && !PlayerPrefsHelper.GetBool("Paid")){
						ShopBtn_2.SetActive(true);
					}
					break;
				}

			} else{
				if(ShopBtn_2.activeSelf){
					ShopBtn_2.SetActive(false);
				}

			}

		}

	}





	public void ShopBtnTweenStart(){
		LeanTween.scale(ShopBtn, new Vector3(0.5f, 0.5f, 0.5f), 0.15f).setOnComplete(ShopBtnTweenProcess).setIgnoreTimeScale(true);
	}

	void ShopBtnTweenProcess(){
		LeanTween.scale(ShopBtn, new Vector3(1f, 1f, 1f), 0.15f).setOnComplete(ShopBtnTweenEnd).setIgnoreTimeScale(true);
	}

	/// <summary>
	/// Shared end of both shop-button press chains: it opens the panel, unfolds the cards and hides
	/// the in-play button; Update shows the button again on a later frame if its conditions still
	/// hold.
	/// </summary>
	void ShopBtnTweenEnd(){
		ShopPanel.SetActive(true);
		ShopBtnTweenEnd_2();

		ShopBtn_2.SetActive(false);


	}

	/// <summary>
	/// Starts all five card unfold tweens at once; the restart handlers also call it when they open
	/// the shop directly.
	/// </summary>
	internal void ShopBtnTweenEnd_2(){
		StartOnePurchase();
		StartTwoPurchase();
		StartThreePurchase();
		StartFourPurchase();
		StartFivePurchase();
	}

	public void EndShopBtnTweenStart(){
		LeanTween.scale(EndShopBtn, new Vector3(0.5f, 0.5f, 0.5f), 0.15f).setOnComplete(EndShopBtnTweenProcess).setIgnoreTimeScale(true);
	}

	void EndShopBtnTweenProcess(){
		// Folding the cards and hiding the life objects start together with the 0.5 s grow-back,
		// so the shop contents are already gone when time scale is restored.
		LeanTween.scale(EndShopBtn, new Vector3(1f, 1f, 1f), 0.5f).setOnComplete(EndShopBtnTweenEnd).setIgnoreTimeScale(true);
		EndOnePurchase();
		EndTwoPurchase();
		EndThreePurchase();
		EndFourPurchase();
		EndFivePurchase();
		EndLife();
	}

	/// <summary>
	/// Restores time scale only in Playing state, so closing the shop while the menu is paused or
	/// ended leaves the game frozen.
	/// </summary>
	void EndShopBtnTweenEnd(){
		if(NGameMenu.Instance.State == NGameMenu.NGameMenuState.Playing){
			Time.timeScale = 1f;
		}
	}

	public void RestartBtnTweenStart(){
		LeanTween.scale(RestartBtn, new Vector3(0.5f, 0.5f, 0.5f), 0.15f).setOnComplete(RestartBtnTweenProcess).setIgnoreTimeScale(true);
	}

	void RestartBtnTweenProcess(){
		LeanTween.scale(RestartBtn, new Vector3(1f, 1f, 1f), 0.15f).setOnComplete(RestartBtnTweenEnd).setIgnoreTimeScale(true);
	}

	/// <summary>
	/// Spends one restart from "Iteration", which defaults to 10 when unset. The count is
	/// decremented even when "Paid" or "InfinityEnergy" lets the restart through, so it can drop
	/// below zero. For example, at 1 a press stores 0 and restarts; the next press without either
	/// flag falls to the else branch and opens the shop instead. If ShopPanel is unassigned, that
	/// branch does nothing.
	/// </summary>
	void RestartBtnTweenEnd(){
		if(PlayerPrefsHelper.GetInt("Iteration", 10) > 0 || PlayerPrefsHelper.GetBool("Paid") || PlayerPrefsHelper.GetBool("InfinityEnergy")){



			PlayerPrefsHelper.SetInt("Iteration", PlayerPrefsHelper.GetInt("Iteration", 10) - 1);

			NGameMenu.Instance.OnRestartButton_Click();
			Debug.Log("enought");
		} else if(PlayerPrefsHelper.GetInt("Iteration", 10) <= 0 || PlayerPrefsHelper.GetBool("Paid") || PlayerPrefsHelper.GetBool("InfinityEnergy")){

			if(ShopPanel != null){
				ShopPanel.SetActive(true);
				ShopBtnTweenEnd_2();
			}

		}
	}

	public void RestartBtnTweenStart_2(){
		LeanTween.scale(RestartBtn_2, new Vector3(0.5f, 0.5f, 0.5f), 0.15f).setOnComplete(RestartBtnTweenProcess_2).setIgnoreTimeScale(true);
	}

	void RestartBtnTweenProcess_2(){
		LeanTween.scale(RestartBtn_2, new Vector3(1f, 1f, 1f), 0.15f).setOnComplete(RestartBtnTweenEnd_2).setIgnoreTimeScale(true);

	}

	/// <summary>
	/// Same spending rule as RestartBtnTweenEnd, applied to the second restart button, without the
	/// log line.
	/// </summary>
	void RestartBtnTweenEnd_2(){
		if(PlayerPrefsHelper.GetInt("Iteration", 10) > 0 || PlayerPrefsHelper.GetBool("Paid") || PlayerPrefsHelper.GetBool("InfinityEnergy")){



			PlayerPrefsHelper.SetInt("Iteration", PlayerPrefsHelper.GetInt("Iteration", 10) - 1);

			
			NGameMenu.Instance.OnRestartButton_Click();
		} else if(PlayerPrefsHelper.GetInt("Iteration", 10) <= 0 || PlayerPrefsHelper.GetBool("Paid") || PlayerPrefsHelper.GetBool("InfinityEnergy")){

			if(ShopPanel != null){
				ShopPanel.SetActive(true);
				ShopBtnTweenEnd_2();
			}

		}
	}





	public void MenuBtnTweenStart(){
		LeanTween.scale(MenuBtn, new Vector3(0.5f, 0.5f, 0.5f), 0.15f).setOnComplete(MenuBtnTweenProcess).setIgnoreTimeScale(true);
	}

	void MenuBtnTweenProcess(){
		LeanTween.scale(MenuBtn, new Vector3(1f, 1f, 1f), 0.15f).setOnComplete(MenuBtnTweenEnd).setIgnoreTimeScale(true);
	}

	void MenuBtnTweenEnd(){
		NGameMenu.Instance.OnMenuButton_Click();
	}


	public void RestartPausaBtnTweenStart(){
		LeanTween.scale(RestartPausaBtn, new Vector3(0.5f, 0.5f, 0.5f), 0.15f).setOnComplete(RestartPausaBtnTweenProcess).setIgnoreTimeScale(true);
	}

	void RestartPausaBtnTweenProcess(){
		LeanTween.scale(RestartPausaBtn, new Vector3(1f, 1f, 1f), 0.15f).setOnComplete(RestartPausaBtnTweenEnd).setIgnoreTimeScale(true);
	}

	/// <summary>
	/// Same spending rule again, applied to the restart button on the pause screen.
	/// </summary>
	void RestartPausaBtnTweenEnd(){
		if(PlayerPrefsHelper.GetInt("Iteration", 10) > 0 || PlayerPrefsHelper.GetBool("Paid") || PlayerPrefsHelper.GetBool("InfinityEnergy")){



			PlayerPrefsHelper.SetInt("Iteration", PlayerPrefsHelper.GetInt("Iteration", 10) - 1);


			NGameMenu.Instance.OnRestartButton_Click();
		} else if(PlayerPrefsHelper.GetInt("Iteration", 10) <= 0 || PlayerPrefsHelper.GetBool("Paid") || PlayerPrefsHelper.GetBool("InfinityEnergy")){

			if(ShopPanel != null){
				ShopPanel.SetActive(true);
				ShopBtnTweenEnd_2();
			}

		}
	}

	public void MenuPausaBtnTweenStart(){
		LeanTween.scale(MenuPausaBtn, new Vector3(0.5f, 0.5f, 0.5f), 0.15f).setOnComplete(MenuPausaBtnTweenProcess).setIgnoreTimeScale(true);
	}

	void MenuPausaBtnTweenProcess(){
		LeanTween.scale(MenuPausaBtn, new Vector3(1f, 1f, 1f), 0.15f).setOnComplete(MenuPausaBtnTweenEnd).setIgnoreTimeScale(true);
	}

	void MenuPausaBtnTweenEnd(){
		NGameMenu.Instance.OnMenuButton_Click();
	}


	public void BackPausaBtnTweenStart(){
		LeanTween.scale(BackPausaBtn, new Vector3(0.5f, 0.5f, 0.5f), 0.15f).setOnComplete(BackPausaBtnTweenProcess).setIgnoreTimeScale(true);
	}

	void BackPausaBtnTweenProcess(){
		LeanTween.scale(BackPausaBtn, new Vector3(1f, 1f, 1f), 0.15f).setOnComplete(BackPausaBtnTweenEnd).setIgnoreTimeScale(true);
	}

	/// <summary>
	/// Resumes play through the menu, then calls pouseOff on the static Gener instance.
	/// </summary>
	void BackPausaBtnTweenEnd(){
		NGameMenu.Instance.OnPlayBackButton_Click();
		Gener.Instance.pouseOff();
	}

	/// <summary>
	/// Unfolds card one over 0.25 s: the top edge moves to local Y 99, the bottom to -68, and the
	/// centre scales to full height. StartOneLife runs only when the centre finishes. The other
	/// four Start*Purchase methods repeat this for their own card and life object.
	/// </summary>
	void StartOnePurchase(){
		LeanTween.moveLocalY(TopOnePurchase, 99f, 0.25f).setIgnoreTimeScale(true);
		LeanTween.moveLocalY(BottomOnePurchase, -68f, 0.25f).setIgnoreTimeScale(true);
		LeanTween.scaleY(CenterOnePurchase, 1f, 0.25f).setOnComplete(StartOneLife).setIgnoreTimeScale(true);
	}

	/// <summary>
	/// Folds card one back over 0.15 s to the collapsed layout, with edges at 12 and -12 and centre
	/// height 0; the other End*Purchase methods mirror it.
	/// </summary>
	void EndOnePurchase(){
		LeanTween.moveLocalY(TopOnePurchase, 12, 0.15f).setIgnoreTimeScale(true);
		LeanTween.moveLocalY(BottomOnePurchase, -12, 0.15f).setIgnoreTimeScale(true);
		LeanTween.scaleY(CenterOnePurchase, 0, 0.15f).setIgnoreTimeScale(true);
	}


	void StartTwoPurchase(){
		LeanTween.moveLocalY(TopTwoPurchase, 99f, 0.25f).setIgnoreTimeScale(true);
		LeanTween.moveLocalY(BottomTwoPurchase, -68f, 0.25f).setIgnoreTimeScale(true);
		LeanTween.scaleY(CenterTwoPurchase, 1f, 0.25f).setOnComplete(StartTwoLife).setIgnoreTimeScale(true);
	}

	void EndTwoPurchase(){
		LeanTween.moveLocalY(TopTwoPurchase, 12, 0.15f).setIgnoreTimeScale(true);
		LeanTween.moveLocalY(BottomTwoPurchase, -12, 0.15f).setIgnoreTimeScale(true);
		LeanTween.scaleY(CenterTwoPurchase, 0, 0.15f).setIgnoreTimeScale(true);
	}


	void StartThreePurchase(){
		LeanTween.moveLocalY(TopThreePurchase, 99f, 0.25f).setIgnoreTimeScale(true);
		LeanTween.moveLocalY(BottomThreePurchase, -68f, 0.25f).setIgnoreTimeScale(true);
		LeanTween.scaleY(CenterThreePurchase, 1f, 0.25f).setOnComplete(StartThreeLife).setIgnoreTimeScale(true);
	}

	void EndThreePurchase(){
		LeanTween.moveLocalY(TopThreePurchase, 12, 0.15f).setIgnoreTimeScale(true);
		LeanTween.moveLocalY(BottomThreePurchase, -12, 0.15f).setIgnoreTimeScale(true);
		LeanTween.scaleY(CenterThreePurchase, 0, 0.15f).setIgnoreTimeScale(true);
	}


	void StartFourPurchase(){
		LeanTween.moveLocalY(TopFourPurchase, 99f, 0.25f).setIgnoreTimeScale(true);
		LeanTween.moveLocalY(BottomFourPurchase, -68f, 0.25f).setIgnoreTimeScale(true);
		LeanTween.scaleY(CenterFourPurchase, 1f, 0.25f).setOnComplete(StartFourLife).setIgnoreTimeScale(true);
	}

	void EndFourPurchase(){
		LeanTween.moveLocalY(TopFourPurchase, 12, 0.15f).setIgnoreTimeScale(true);
		LeanTween.moveLocalY(BottomFourPurchase, -12, 0.15f).setIgnoreTimeScale(true);
		LeanTween.scaleY(CenterFourPurchase, 0, 0.15f).setIgnoreTimeScale(true);
	}


	void StartFivePurchase(){
		LeanTween.moveLocalY(TopFivePurchase, 99f, 0.25f).setIgnoreTimeScale(true);
		LeanTween.moveLocalY(BottomFivePurchase, -68f, 0.25f).setIgnoreTimeScale(true);
		LeanTween.scaleY(CenterFivePurchase, 1f, 0.25f).setOnComplete(StartFiveLife).setIgnoreTimeScale(true);
	}

	void EndFivePurchase(){
		LeanTween.moveLocalY(TopFivePurchase, 12, 0.15f).setIgnoreTimeScale(true);
		LeanTween.moveLocalY(BottomFivePurchase, -12, 0.15f).setIgnoreTimeScale(true);
		LeanTween.scaleY(CenterFivePurchase, 0, 0.15f).setIgnoreTimeScale(true);
	}


	/// <summary>
	/// Shows the card's life object only if the store manager has finished initializing; otherwise
	/// the card opens empty. Each Start*Life method follows the same rule.
	/// </summary>
	void StartOneLife(){
		if (PELLATORStoreManager.Instance.inited) {
			OneLife.SetActive(true);
		}
	}

	void StartTwoLife(){
		if (PELLATORStoreManager.Instance.inited) {
			TwoLife.SetActive(true);
		}
	}

	void StartThreeLife(){
		if (PELLATORStoreManager.Instance.inited) {
			ThreeLife.SetActive(true);
		}
	}

	void StartFourLife(){
		if (PELLATORStoreManager.Instance.inited) {
			FourLife.SetActive(true);
		}
	}

	void StartFiveLife(){
		if (PELLATORStoreManager.Instance.inited) {
			FiveLife.SetActive(true);
		}
	}

	/// <summary>
	/// Hides all five life objects, whichever of them were actually shown.
	/// </summary>
	void EndLife(){
		OneLife.SetActive(false);
		TwoLife.SetActive(false);
		ThreeLife.SetActive(false);
		FourLife.SetActive(false);
		FiveLife.SetActive(false);
	}

	/// <summary>
	/// Cancels any tween still running on the timer first, so a slide-in and a slide-out started
	/// close together do not fight. It then moves the timer to the world position of EndTimPos over
	/// 0.5 s; EndTimerTween does the reverse toward StartTimPos.
	/// </summary>
	internal void StartTimerTween(){
		LeanTween.cancel(TimerGO);
		LeanTween.move(TimerGO, EndTimPos.transform.position, 0.5f).setIgnoreTimeScale(true);
	}

	internal void EndTimerTween(){
		LeanTween.cancel(TimerGO);
		LeanTween.move(TimerGO, StartTimPos.transform.position, 0.5f).setIgnoreTimeScale(true);
	}

	/// <summary>
	/// Rotates the score element to Y 0 over 1 s, while EndScoreTween turns it to 270 in 0.3 s;
	/// both cancel pending rotations first. The Other pair works the same way, with a 0.5 s start.
	/// </summary>
	internal void StartScoreTween(){
		LeanTween.cancel(ScoreGO);
		LeanTween.rotateY(ScoreGO, 0, 1f).setIgnoreTimeScale(true);
	}

	internal void EndScoreTween(){
		LeanTween.cancel(ScoreGO);
		LeanTween.rotateY(ScoreGO, 270, 0.3f).setIgnoreTimeScale(true);
	}

	internal void StartOtherTween(){
		LeanTween.cancel(OtherGO);
		LeanTween.rotateY(OtherGO, 0, 0.5f).setIgnoreTimeScale(true);
	}

	internal void EndOtherTween(){
		LeanTween.cancel(OtherGO);
		LeanTween.rotateY(OtherGO, 270, 0.3f).setIgnoreTimeScale(true);
	}

	/// <summary>
	/// Keeps the first target ever passed, and later calls with a different object do not replace
	/// it. Unlike the other HUD tweens, this rotation does not ignore time scale. Under the shop's
	/// near-zero time scale it barely advances, and ShieldStartFun runs only once it completes.
	/// </summary>
	internal void StartShieldTween(GameObject targetGO){
		if(PlayerTarget == null){
			PlayerTarget = targetGO;
		}
		LeanTween.cancel(ShieldGO);
		LeanTween.rotateY(ShieldGO, 0, 0.3f).setOnComplete(ShieldStartPlayer);
	}

	internal void EndShieldTween(){
		LeanTween.cancel(ShieldGO);
		LeanTween.rotateY(ShieldGO, 270, 0.3f).setIgnoreTimeScale(true);
	}

	void ShieldStartPlayer(){
		Gener.Instance.ShieldStartFun();
	}

	/// <summary>
	/// Moves the shield to the Other element's position over 0.1 s; NoScoreInfo does the same
	/// toward the score element.
	/// </summary>
	internal void NoOtherInfo(){
		LeanTween.move(ShieldGO, OtherGO.transform.position, 0.1f).setIgnoreTimeScale(true);
	}

	internal void NoScoreInfo(){
		LeanTween.move(ShieldGO, ScoreGO.transform.position, 0.1f).setIgnoreTimeScale(true);
	}

	internal void StartNextLvlPanel(Sprite LvlSprite, int i){

	}

	/// <summary>
	/// Clears every listener before adding one, so repeated calls leave exactly one handler. LvlId
	/// 1 to 5 binds the matching Load method, and any other value leaves the button with no
	/// listener.
	/// </summary>
	void EndNextLvlTween(){

		NextLvlImage.gameObject.GetComponent<Button>().onClick.RemoveAllListeners();

		switch(LvlId){
		case 1:
			NextLvlImage.gameObject.GetComponent<Button>().onClick.AddListener(Load_1);
			break;

		case 2:
			NextLvlImage.gameObject.GetComponent<Button>().onClick.AddListener(Load_2);
			break;

		case 3:
			NextLvlImage.gameObject.GetComponent<Button>().onClick.AddListener(Load_3);
			break;

		case 4:
			NextLvlImage.gameObject.GetComponent<Button>().onClick.AddListener(Load_4);
			break;

		case 5:
			NextLvlImage.gameObject.GetComponent<Button>().onClick.AddListener(Load_5);
			break;
		}
	}

	/// <summary>
	/// Each Load method passes its fixed level number to ButtonNextLvlPress on the level controller
	/// reached through SelectPlayerStartGame.Instance.Grin.
	/// </summary>
	void Load_1(){
		SelectPlayerStartGame.Instance.Grin.gameObject.GetComponent<ControllerGrin>().cont.ButtonNextLvlPress(1);
	}

	void Load_2(){
		SelectPlayerStartGame.Instance.Grin.gameObject.GetComponent<ControllerGrin>().cont.ButtonNextLvlPress(2);
	}

	void Load_3(){
		SelectPlayerStartGame.Instance.Grin.gameObject.GetComponent<ControllerGrin>().cont.ButtonNextLvlPress(3);
	}

	void Load_4(){
		SelectPlayerStartGame.Instance.Grin.gameObject.GetComponent<ControllerGrin>().cont.ButtonNextLvlPress(4);
	}

	void Load_5(){
		SelectPlayerStartGame.Instance.Grin.gameObject.GetComponent<ControllerGrin>().cont.ButtonNextLvlPress(5);
	}




	public void ShopBackButtonClick(){
		shopBackButtonTweenStart();
	}

	void shopBackButtonTweenStart(){
		// Same press tween as the other buttons, half scale and then full at 0.15 s each; the shop
		// panel is hidden only after the grow-back completes. The warning back button follows the
		// same chain for WarningPanel.
		LeanTween.scale(ShopBackButton, Vector3.one / 2f, 0.15f).setOnComplete(shopBackButtonTween).setIgnoreTimeScale(true);
	}

	void shopBackButtonTween(){
		LeanTween.scale(ShopBackButton, Vector3.one, 0.15f).setOnComplete(shopBackButtonTweenEnd).setIgnoreTimeScale(true);
	}

	/// <summary>
	/// Only hides the panel; unlike the EndShopBtn path, it neither folds the cards nor restores
	/// time scale.
	/// </summary>
	void shopBackButtonTweenEnd(){
		ShopPanel.SetActive(false);
	}

	public void WarningBackButtonClick(){
		warningBackButtonTweenStart();
	}

	void warningBackButtonTweenStart(){
		LeanTween.scale(WarningBackButton, Vector3.one / 2f, 0.15f).setOnComplete(warningBackButtonTween).setIgnoreTimeScale(true);
	}

	void warningBackButtonTween(){
		LeanTween.scale(WarningBackButton, Vector3.one, 0.15f).setOnComplete(warningBackButtonTweenEnd).setIgnoreTimeScale(true);
	}

	void warningBackButtonTweenEnd(){
		WarningPanel.SetActive(false);
	}

}
