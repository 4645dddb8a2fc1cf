/*
 * Animates the main menu buttons. Each click squeezes its button to half size and restores it in
 * two TWEEN_DURATION steps before switching panels on or off. Most tweens use setIgnoreTimeScale,
 * and Update also forces Time.timeScale back to 1 whenever it drops lower. NGUI TweenPosition and
 * TweenScale components move the logo and play button forward or in reverse as panels open and
 * close.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class NewBottonAnim : MonoBehaviour {

	public GameObject MenuLvlController;
	public GameObject ChosePanel;
	public GameObject SettingsPanel;
	public GameObject Player;
	public GameObject LevelPanel;
	public GameObject Logo;
	public GameObject LevelImage;
	public RectTransform LevelRect;
	public GameObject ShopPanel;
	public GameObject WarningPanel;

	[Header("Bottons")]
	public GameObject SettingsBotton;
	public GameObject SettingsExit;
	public GameObject PlayBotton;
	public GameObject CharacterChoseBackBotton;
	public GameObject CharacterPlayBotton;
	public GameObject LevelsBackButton;

	/// <summary>
	/// Shared length of each half of a squeeze, so a full press takes 0.3 s.
	/// </summary>
	public const float TWEEN_DURATION = .15f;
	/// <summary>
	/// Holds the button animated by ButtonClick between its two tween steps.
	/// </summary>
	public GameObject TargetButton;

	public GameObject ShopButton;
	public GameObject ShopBackButton;

	public GameObject WarningBackButton;

	void OnEnable()
	{
		// The logo slides forward each time this menu is enabled, matching the PlayForward calls
		// made when panels close.
		this.Logo.GetComponent<TweenPosition> ().PlayForward ();
	}

	void Update()
	{
		// Any pause or slow-motion left from gameplay is undone on every frame while this menu is
		// active.
		if (Time.timeScale < 1)
		{
			Time.timeScale = 1;
		}
	}



	public void SettingsButtonClick()
	{
		settingsButtonTweenStart();
	}

	void settingsButtonTweenStart()
	{
		// The logo slides back at the start of the press, before the settings panel opens.
		this.Logo.GetComponent<TweenPosition> ().PlayReverse ();
		LeanTween.scale(SettingsBotton, Vector3.one / 2, TWEEN_DURATION).setOnComplete(settingsButtonTween).setIgnoreTimeScale(true);
	}

	void settingsButtonTween()
	{
		// The play button's TweenScale runs forward while the settings button springs back.
		// settingsBackButtonTween reverses it.
		this.PlayBotton.GetComponent<TweenScale> ().PlayForward ();
		LeanTween.scale(SettingsBotton, Vector3.one, TWEEN_DURATION).setOnComplete(settingsButtonTweenEnd).setIgnoreTimeScale(true);
	}

	void settingsButtonTweenEnd()
	{
		SettingsPanel.SetActive(true);
	}


	public void PlayButtonClick()
	{
		playButtonTweenStart();
	}

	void playButtonTweenStart()
	{
		LeanTween.scale(PlayBotton, Vector3.one / 2, TWEEN_DURATION).setOnComplete(playButtonTween).setIgnoreTimeScale(true);
	}

	void playButtonTween()
	{
		LeanTween.scale(PlayBotton, Vector3.one, TWEEN_DURATION).setOnComplete(playButtonTweenEnd).setIgnoreTimeScale(true);
	}

	void playButtonTweenEnd()
	{
		// The character panel and player model appear together and the logo retracts.
		ChosePanel.SetActive(true);
		Player.SetActive(true);
		this.Logo.GetComponent<TweenPosition> ().PlayReverse ();
	}

	public void CharacterChoseBackButtonClick()
	{
		characterChoseBackButtonTweenStart();
	}

	void characterChoseBackButtonTweenStart()
	{
		LeanTween.scale(CharacterChoseBackBotton, Vector3.one / 2, TWEEN_DURATION).setOnComplete(characterChoseBackButtonTween).setIgnoreTimeScale(true);
	}

	void characterChoseBackButtonTween()
	{
		LeanTween.scale(CharacterChoseBackBotton, Vector3.one, TWEEN_DURATION).setOnComplete(CharacterChoseBackButtonTweenEnd).setIgnoreTimeScale(true);
	}

	void CharacterChoseBackButtonTweenEnd()
	{
		ChosePanel.SetActive(false);
		Player.SetActive(false);
		this.Logo.GetComponent<TweenPosition> ().PlayForward ();
	}
	public void CharactersPlayButtonClick()
	{
		characterChosePlayButtonTweenStart();
	}

	void characterChosePlayButtonTweenStart()
	{
		// The player model is hidden before the chain starts and again at its end.
		Player.SetActive(false);
		// Both steps target Vector3.one, so the button keeps its size and the chain only delays
		// the panel switch by two tween durations.
		LeanTween.scale(CharacterPlayBotton, Vector3.one, TWEEN_DURATION).setOnComplete(characterChosePlayButtonTween).setIgnoreTimeScale(true);
	}

	void characterChosePlayButtonTween()
	{
		LeanTween.scale(CharacterPlayBotton, Vector3.one, TWEEN_DURATION).setOnComplete(characterChosePlayButtonTweenEnd).setIgnoreTimeScale(true);
	}

	void characterChosePlayButtonTweenEnd()
	{
		ChosePanel.SetActive(false);
		LevelPanel.SetActive(true);
		// Slides the level image to local y -175 over 1 s. levelBackButtonTween sends it back to y
		// 700.
		LeanTween.moveLocal (LevelImage.gameObject, new Vector3(0, -175, 0), 1f).setIgnoreTimeScale(true);
		Player.SetActive(false);
	}


	public void SettingsBackButtonClick()
	{
		settingsBackButtonTweenStart();
	}

	void settingsBackButtonTweenStart()
	{
		LeanTween.scale(SettingsExit, Vector3.one / 2, TWEEN_DURATION).setOnComplete(settingsBackButtonTween).setIgnoreTimeScale(true);
	}

	void settingsBackButtonTween()
	{
		this.PlayBotton.GetComponent<TweenScale> ().PlayReverse ();
		LeanTween.scale(SettingsExit, Vector3.one, TWEEN_DURATION).setOnComplete(settingsBackButtonTweenEnd).setIgnoreTimeScale(true);
	}

	void settingsBackButtonTweenEnd()
	{
		SettingsPanel.SetActive(false);
		this.Logo.GetComponent<TweenPosition> ().PlayForward ();
	}

	public void nextModel()
	{
	}

	public void ButtonClick( GameObject button)
	{
		// Only one button is tracked at a time. buttonTweenEnd reads TargetButton when it runs,
		// not when the click happened.
		TargetButton = button;
		buttonTweenStart();
	}
	
	void buttonTweenStart()
	{
		// Without setIgnoreTimeScale, this press follows Time.timeScale, unlike the other chains.
		LeanTween.scale(TargetButton, Vector3.one / 2, TWEEN_DURATION).setOnComplete(buttonTweenEnd);		
	}
	
	void buttonTweenEnd()
	{
		LeanTween.scale(TargetButton, Vector3.one, TWEEN_DURATION);		                           
	}

	public void LevelBackButtonClick()
	{
		levelBackButtonTweenStart();		
	}

	void levelBackButtonTweenStart()
	{
		LeanTween.scale(LevelsBackButton, Vector3.one / 2, TWEEN_DURATION).setOnComplete(levelBackButtonTween).setIgnoreTimeScale(true);
	}

	void levelBackButtonTween()
	{
		// The slide-out runs for 1 s, but the panel is deactivated after the 0.15 s restore step,
		// before the slide finishes.
		LeanTween.moveLocal (LevelImage.gameObject, new Vector3(0, 700, 0), 1f).setIgnoreTimeScale(true);
		LeanTween.scale(LevelsBackButton, Vector3.one, TWEEN_DURATION).setOnComplete(levelBackButtonTweenEnd).setIgnoreTimeScale(true);
	}

	void levelBackButtonTweenEnd()
	{
		this.Logo.GetComponent<TweenPosition> ().PlayForward ();
		LevelPanel.SetActive(false);
	}



	public void ShopButtonClick()
	{
		shopButtonTweenStart();
	}

	void shopButtonTweenStart()
	{
		LeanTween.scale(ShopButton, Vector3.one / 2, TWEEN_DURATION).setOnComplete(shopButtonTween).setIgnoreTimeScale(true);
	}

	void shopButtonTween()
	{
		LeanTween.scale(ShopButton, Vector3.one, TWEEN_DURATION).setOnComplete(ShopButtonTweenEnd).setIgnoreTimeScale(true);
	}

	void ShopButtonTweenEnd()
	{
		// The shop and warning chains only toggle their panels and leave the logo in place.
		ShopPanel.SetActive(true);
	}

	public void ShopBackButtonClick()
	{
		shopBackButtonTweenStart();
	}

	void shopBackButtonTweenStart()
	{
		LeanTween.scale(ShopBackButton, Vector3.one / 2, TWEEN_DURATION).setOnComplete(shopBackButtonTween).setIgnoreTimeScale(true);
	}

	void shopBackButtonTween()
	{
		LeanTween.scale(ShopBackButton, Vector3.one, TWEEN_DURATION).setOnComplete(shopBackButtonTweenEnd).setIgnoreTimeScale(true);
	}

	void shopBackButtonTweenEnd()
	{
		ShopPanel.SetActive(false);
	}

	public void WarningBackButtonClick()
	{
		warningBackButtonTweenStart();
	}

	void warningBackButtonTweenStart()
	{
		LeanTween.scale(WarningBackButton, Vector3.one / 2, TWEEN_DURATION).setOnComplete(warningBackButtonTween).setIgnoreTimeScale(true);
	}

	void warningBackButtonTween()
	{
		LeanTween.scale(WarningBackButton, Vector3.one, TWEEN_DURATION).setOnComplete(warningBackButtonTweenEnd).setIgnoreTimeScale(true);
	}

	void warningBackButtonTweenEnd()
	{
		WarningPanel.SetActive(false);
	}
}
