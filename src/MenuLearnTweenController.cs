/*
 * Animates the menu with LeanTween chains, where each step's setOnComplete starts the next step.
 * The shop button squeezes to half size and springs back, then five purchase panels open at once.
 * Each panel's life object appears once its centre finishes scaling. Closing runs the reverse and
 * re-enables the play and settings buttons only after the close button springs back. Back buttons
 * for level selection and settings end by calling back handlers on other menu singletons.
 */
using UnityEngine;

public class MenuLearnTweenController : MonoBehaviour {

	public static MenuLearnTweenController Instance;

	int i = 0;

	public GameObject ShopBtn;
	public GameObject EndShopBtn;

	[Space(10)]
	public GameObject TopOnePurchase;
	public GameObject CenterOnePurchase;
	public GameObject BottomOnePurchase;

	[Space(10)]
	public GameObject OneLife;
	public GameObject TwoLife;
	public GameObject ThreeLife;
	public GameObject FourLife;
	public GameObject FiveLife;

	[Space(10)]
	public GameObject TopTwoPurchase;
	public GameObject CenterTwoPurchase;
	public GameObject BottomTwoPurchase;

	[Space(10)]
	public GameObject PlayButton;
	public GameObject SettingsButton;

	[Space(10)]
	public GameObject TopThreePurchase;
	public GameObject CenterThreePurchase;
	public GameObject BottomThreePurchase;

	[Space(10)]
	public GameObject TopFourPurchase;
	public GameObject CenterFourPurchase;
	public GameObject BottomFourPurchase;

	[Space(10)]
	public GameObject TopFivePurchase;
	public GameObject CenterFivePurchase;
	public GameObject BottomFivePurchase;

	[Space(10)]
	public GameObject BackLvlSelection;

	public RectTransform Levels;

	public GameObject BackSetting;

	public GameObject Logo;

	public Vector3[] PosLogo;

	/// <summary>
	/// Only the first instance becomes Instance; later copies are kept but not registered.
	/// </summary>
	void Awake()
	{
		if (Instance == null) {
			Instance = this;
		}

		i = 0;
	}

	void Start () {

	}

	public void ShopBtnTweenStart()
	{
		// Play and settings buttons stay hidden until EndShopBtnTweenEnd shows them again.
		PlayButton.SetActive (false);
		SettingsButton.SetActive (false);
		LeanTween.scale (ShopBtn, new Vector3 (.5f, .5f, .5f) , .15f).setOnComplete (ShopBtnTweenProcess);
	}

	void ShopBtnTweenProcess()
	{
		LeanTween.scale (ShopBtn, new Vector3 (1f, 1f, 1f) , .15f).setOnComplete (ShopBtnTweenEnd);
	}

	/// <summary>
	/// All five panels start in the same frame, so they open in parallel rather than one after
	/// another.
	/// </summary>
	void ShopBtnTweenEnd()
	{
		StartOnePurchase ();
		StartTwoPurchase ();
		StartThreePurchase ();
		StartFourPurchase ();
		StartFivePurchase ();
	}

	/// <summary>
	/// Opens the panels directly, without the shop button's squeeze animation.
	/// </summary>
	internal void StartAllPurchases()
	{
		StartOnePurchase ();
		StartTwoPurchase ();
		StartThreePurchase ();
		StartFourPurchase ();
		StartFivePurchase ();
	}

	public void EndShopBtnTweenStart()
	{
		LeanTween.scale (EndShopBtn, new Vector3 (.5f, .5f, .5f) , .15f).setOnComplete( EndShopBtnTweenProcess);
	}

	void EndShopBtnTweenProcess()
	{
		// The close animations start alongside this 0.5 s restore tween, so panels collapse while
		// the button is still scaling.
		LeanTween.scale (EndShopBtn, new Vector3 (1f, 1f, 1f) , .5f).setOnComplete (EndShopBtnTweenEnd);

		EndOnePurchase ();
		EndTwoPurchase ();
		EndThreePurchase ();
		EndFourPurchase ();
		EndFivePurchase ();

		// Lives are hidden at once here rather than after the collapse, unlike opening, where each
		// appears only after its centre has scaled.
		EndLife ();
	}

	void EndShopBtnTweenEnd()
	{
		PlayButton.SetActive (true);
		SettingsButton.SetActive (true);
	}



	/// <summary>
	/// Opening moves the top strip to local y 99 and the bottom strip to -68, and scales the centre
	/// to full height over 0.25 s.
	/// </summary>
	void StartOnePurchase()
	{
		LeanTween.moveLocalY (TopOnePurchase, 99, .25F);
		LeanTween.moveLocalY (BottomOnePurchase, -68, .25F);
		LeanTween.scaleY (CenterOnePurchase, 1, .25f).setOnComplete (StartOneLife);
	}

	void EndOnePurchase()
	{
		// Collapsing brings the strips to ±12 and the centre to zero height in 0.15 s.
		LeanTween.moveLocalY (TopOnePurchase, 12, .15F);
		LeanTween.moveLocalY (BottomOnePurchase, -12, .15F);
		LeanTween.scaleY (CenterOnePurchase, 0, .15f);
	}

	void StartTwoPurchase()
	{
		LeanTween.moveLocalY (TopTwoPurchase, 99, .25F);
		LeanTween.moveLocalY (BottomTwoPurchase, -68, .25F);
		LeanTween.scaleY (CenterTwoPurchase, 1, .25f).setOnComplete (StartTwoLife);
	}

	void EndTwoPurchase()
	{
		LeanTween.moveLocalY (TopTwoPurchase, 12, .15F);
		LeanTween.moveLocalY (BottomTwoPurchase, -12, .15F);
		LeanTween.scaleY (CenterTwoPurchase, 0, .15f);
	}

	void StartThreePurchase()
	{
		LeanTween.moveLocalY (TopThreePurchase, 99, .25F);
		LeanTween.moveLocalY (BottomThreePurchase, -68, .25F);
		LeanTween.scaleY (CenterThreePurchase, 1, .25f).setOnComplete (StartThreeLife);
	}

	void EndThreePurchase()
	{
		LeanTween.moveLocalY (TopThreePurchase, 12, .15F);
		LeanTween.moveLocalY (BottomThreePurchase, -12, .15F);
		LeanTween.scaleY (CenterThreePurchase, 0, .15f);
	}

	void StartFourPurchase()
	{
		LeanTween.moveLocalY (TopFourPurchase, 99, .25F);
		LeanTween.moveLocalY (BottomFourPurchase, -67, .25F);
		LeanTween.scaleY (CenterFourPurchase, 1, .25f).setOnComplete (StartFourLife);
	}

	void EndFourPurchase()
	{
		LeanTween.moveLocalY (TopFourPurchase, 12, .15F);
		LeanTween.moveLocalY (BottomFourPurchase, -12, .15F);
		LeanTween.scaleY (CenterFourPurchase, 0, .15f);
	}

	void StartFivePurchase()
	{
		LeanTween.moveLocalY (TopFivePurchase, 99, .25F);
		LeanTween.moveLocalY (BottomFivePurchase, -68, .25F);
		LeanTween.scaleY (CenterFivePurchase, 1, .25f).setOnComplete (StartFiveLife);
	}

	void EndFivePurchase()
	{
		LeanTween.moveLocalY (TopFivePurchase, 12, .15F);
		LeanTween.moveLocalY (BottomFivePurchase, -12, .15F);
		LeanTween.scaleY (CenterFivePurchase, 0, .15f);
	}



	void StartOneLife()
	{
		OneLife.SetActive (true);
	}

	void StartTwoLife()
	{
		TwoLife.SetActive (true);
	}

	void StartThreeLife()
	{
		ThreeLife.SetActive (true);
	}

	void StartFourLife()
	{
		FourLife.SetActive (true);
	}

	void StartFiveLife()
	{
		FiveLife.SetActive (true);
	}

	void EndLife()
	{
		OneLife.SetActive (false);
		TwoLife.SetActive (false);
		ThreeLife.SetActive (false);
		FourLife.SetActive (false);
		FiveLife.SetActive (false);
	}



	public void BackLvlSelectionTweenStart()
	{
		// The button fades over 0.2 s while Levels moves to y 750 over 0.5 s. The handoff waits
		// for the slower move plus a 0.1 s scale step.
		LeanTween.alpha (BackLvlSelection.GetComponent<RectTransform> (), 0, 0.2f);
		LeanTween.moveY (Levels, 750, .5F).setOnComplete (BackLvlSelectionProcess);
	}

	void BackLvlSelectionProcess()
	{
		LeanTween.scale (BackLvlSelection, new Vector3 (1, 1, 1), .1F).setOnComplete (BackLvlSelectionTweenEnd);
	}

	void BackLvlSelectionTweenEnd()
	{
		// Plays a click and then notifies both menu controllers, in this order, once the level
		// list is off screen.
		NMenu.Instance.gameObject.GetComponent<SoundPlayer>().PlayClick();
		NMenu.Instance.OnBackButton_Click ();
		NewMenu.Instance.ButtonBack();
	}

	public void BackSettingTweenStart()
	{
		// Same squeeze-and-restore pattern as the shop button, ending in the shared back handler.
		LeanTween.scale (BackSetting, new Vector3 (0.5f, 0.5f, 0.5f), .1F).setOnComplete (BackSettingProcess);
	}

	void BackSettingProcess()
	{
		LeanTween.scale (BackSetting, new Vector3 (1, 1, 1), .1F).setOnComplete (BackSettingTweenEnd);
	}

	void BackSettingTweenEnd()
	{
		NMenu.Instance.gameObject.GetComponent<SoundPlayer>().PlayClick();
		NMenu.Instance.OnBackButton_Click ();
	}
}
