/*
 * Applies the same press, release and reset tween scheme to the in-game back-from-pause, menu and
 * restart buttons. Awake caches and disables every TweenScale on the three buttons. Start enables
 * the first tween, End rewinds the first and disables all, and Reset rewinds and enables the
 * second.
 */
using UnityEngine;

public class AnimationButtonGame : MonoBehaviour {

	public GameObject BackPausaBtn;
	TweenScale[] TSBackPausa;

	public GameObject MenuBtn;
	TweenScale[] TSMenu;

	public GameObject RestartBtn;
	TweenScale[] TSRestart;

	void Awake(){
		TSBackPausa = BackPausaBtn.GetComponents<TweenScale>();
		for (int i =0; i<TSBackPausa.Length; i++)
		{TSBackPausa[i].enabled = false;}

		TSMenu = MenuBtn.GetComponents<TweenScale>();
		for (int i =0; i<TSMenu.Length; i++)
		{TSMenu[i].enabled = false;}
		
		TSRestart = RestartBtn.GetComponents<TweenScale>();
		for (int i =0; i<TSRestart.Length; i++)
		{TSRestart[i].enabled = false;}
	}

	public void AnimationMenuBtnStart(){
		for (int i =0; i<TSMenu.Length; i++)
			TSMenu[0].enabled = true;
	}
	/// <summary>
	/// Rewinds the first tween so the next press starts from its initial scale.
	/// </summary>
	public void AnimationMenuBtnEnd(){
		for (int i =0; i<TSMenu.Length; i++)
		{
			TSMenu[0].ResetToBeginning();
			TSMenu[i].enabled = false;
		}
	}

	public void AnimationBackPausaBtnStart(){
		for (int i =0; i<TSBackPausa.Length; i++)
			TSBackPausa[0].enabled = true;
	}
	public void AnimationBackPausaBtnEnd(){
		for (int i =0; i<TSBackPausa.Length; i++)
		{
			TSBackPausa[0].ResetToBeginning();
			TSBackPausa[i].enabled = false;
		}
	}

	public void AnimationRestartBtnStart(){
		for (int i =0; i<TSRestart.Length; i++)
			TSRestart[0].enabled = true;
	}
	public void AnimationRestartBtnEnd(){
		for (int i =0; i<TSRestart.Length; i++)
		{
			TSRestart[0].ResetToBeginning();
			TSRestart[i].enabled = false;
		}
	}

	/// <summary>
	/// Needs at least two TweenScale components on MenuBtn, or indexing throws.
	/// </summary>
	public void ResetMenuBtn(){
		TSMenu[1].ResetToBeginning();
		TSMenu[1].enabled = true;
	}

	public void ResetBackPausaBtn(){
		TSBackPausa[1].ResetToBeginning();
		TSBackPausa[1].enabled = true;
	}

	public void ResetRestartBtn(){
		TSRestart[1].ResetToBeginning();
		TSRestart[1].enabled = true;
	}
}
