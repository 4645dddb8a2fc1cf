/*
 * Drives press and release scale animations for the menu's setting, play, music and sound buttons
 * by switching NGUI TweenScale components on and off. Awake collects every TweenScale on each
 * assigned button and disables them all, so nothing plays until a Start method runs. Start methods
 * enable the first tween, End methods rewind the first tween and disable all of them, and Reset
 * methods rewind and enable the second tween. A button's Reset method therefore needs at least two
 * TweenScale components on that button.
 */
using UnityEngine;

public class AnimationButton : MonoBehaviour {

	public GameObject SettingBtn;
	/// <summary>
	/// Tweens of SettingBtn, filled in Awake; the other arrays below follow the same pattern for
	/// their buttons.
	/// </summary>
	TweenScale[] TSs;

	public GameObject PlayBtn;
	TweenScale[] TSPlay;

	public GameObject MusicOnBtn;
	TweenScale[] TSMusicOn;

	public GameObject MusicOffBtn;
	TweenScale[] TSMusicOff;

	public GameObject SoundOnBtn;
	TweenScale[] TSSoundOn;

	public GameObject SoundOffBtn;
	TweenScale[] TSSoundOff;

	void Awake(){
		// The indexes 0 and 1 used by the methods below refer to positions in this array.
		TSs = SettingBtn.GetComponents<TweenScale>();
		for (int i =0; i<TSs.Length; i++)
		{TSs[i].enabled = false;}

		TSPlay = PlayBtn.GetComponents<TweenScale>();
		for (int i =0; i<TSPlay.Length; i++)
		{TSPlay[i].enabled = false;}

		TSMusicOn = MusicOnBtn.GetComponents<TweenScale>();
		for (int i =0; i<TSMusicOn.Length; i++)
		{TSMusicOn[i].enabled = false;}

		TSMusicOff = MusicOffBtn.GetComponents<TweenScale>();
		for (int i =0; i<TSMusicOff.Length; i++)
		{TSMusicOff[i].enabled = false;}

		TSSoundOn = SoundOnBtn.GetComponents<TweenScale>();
		for (int i =0; i<TSSoundOn.Length; i++)
		{TSSoundOn[i].enabled = false;}

		TSSoundOff = SoundOffBtn.GetComponents<TweenScale>();
		for (int i =0; i<TSSoundOff.Length; i++)
		{TSSoundOff[i].enabled = false;}
	}

	public void AnimationSettingBtnStart(){
		for (int i =0; i<TSs.Length; i++)
			TSs[0].enabled = true;
	}
	/// <summary>
	/// Rewinding before disabling lets the next Start play from the beginning; with no tweens the
	/// loop does nothing.
	/// </summary>
	public void AnimationSettingBtnEnd(){
		for (int i =0; i<TSs.Length; i++)
		{
			TSs[0].ResetToBeginning();
			TSs[i].enabled = false;
		}
	}

	/// <summary>
	/// Unlike the other Start methods, this one reloads TSPlay from the button passed in, replacing
	/// PlayBtn's cached tweens. It disables all of them before enabling the first.
	/// </summary>
	public void AnimationPlayBtnStart(GameObject botton){
		TSPlay = botton.GetComponents<TweenScale>();
		for (int i =0; i<TSPlay.Length; i++)
		{TSPlay[i].enabled = false;}
		for (int i =0; i<TSPlay.Length; i++)
			TSPlay[0].enabled = true;
	}
	/// <summary>
	/// Also replaces TSPlay with the passed button's tweens, so later calls act on that button.
	/// </summary>
	public void AnimationPlayBtnEnd(GameObject botton){
		TSPlay = botton.GetComponents<TweenScale>();
		for (int i =0; i<TSPlay.Length; i++)
		{
			TSPlay[0].ResetToBeginning();
			TSPlay[i].enabled = false;
		}
	}

	public void AnimationSoundOnBtnStart(){
		for (int i =0; i<TSSoundOn.Length; i++)
			TSSoundOn[0].enabled = true;
	}
	public void AnimationSoundOnBtnEnd(){
		for (int i =0; i<TSSoundOn.Length; i++)
		{
			TSSoundOn[0].ResetToBeginning();
			TSSoundOn[i].enabled = false;
		}
	}
	public void AnimationSoundOffBtnStart(){
		for (int i =0; i<TSSoundOff.Length; i++)
			TSSoundOff[0].enabled = true;
	}
	public void AnimationSoundOffBtnEnd(){
		for (int i =0; i<TSSoundOff.Length; i++)
		{
			TSSoundOff[0].ResetToBeginning();
			TSSoundOff[i].enabled = false;
		}
	}

	public void AnimationMusicOnBtnStart(){
		for (int i =0; i<TSMusicOn.Length; i++)
			TSMusicOn[0].enabled = true;
	}
	public void AnimationMusicOnBtnEnd(){
		for (int i =0; i<TSMusicOn.Length; i++)
		{
			TSMusicOn[0].ResetToBeginning();
			TSMusicOn[i].enabled = false;
		}
	}

	public void AnimationMusicOffBtnStart(){
		for (int i =0; i<TSMusicOff.Length; i++)
			TSMusicOff[0].enabled = true;
	}
	public void AnimationMusicOffBtnEnd(){
		for (int i =0; i<TSMusicOff.Length; i++)
		{
			TSMusicOff[0].ResetToBeginning();
			TSMusicOff[i].enabled = false;
		}
	}

	/// <summary>
	/// Throws IndexOutOfRangeException if SettingBtn has fewer than two TweenScale components.
	/// </summary>
	public void ResetSettingBtn(){
		TSs[1].enabled = true;
		TSs[1].ResetToBeginning();
	}

	/// <summary>
	/// Acts on TSPlay as last set by AnimationPlayBtnStart or AnimationPlayBtnEnd, or on PlayBtn's
	/// tweens if neither has run.
	/// </summary>
	public void ResetPlayBtn(){
		TSPlay[1].ResetToBeginning();
		TSPlay[1].enabled = true;
	}

	public void ResetMusicOffBtn(){
		TSMusicOff[1].ResetToBeginning();
		TSMusicOff[1].enabled = true;
	}
	public void ResetMusicOnBtn(){
		TSMusicOn[1].ResetToBeginning();
		TSMusicOn[1].enabled = true;
	}

	public void ResetSoundOffBtn(){
		TSSoundOff[1].ResetToBeginning();
		TSSoundOff[1].enabled = true;
	}
	public void ResetSoundOnBtn(){
		TSSoundOn[1].ResetToBeginning();
		TSSoundOn[1].enabled = true;
	}
}
