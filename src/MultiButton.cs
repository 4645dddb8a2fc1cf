/*
 * Starts a multiplayer game: it sets the global multiplayer flag, resets the stored level to 0 and
 * loads the "gameMulti" scene.
 */
using UnityEngine;

public class MultiButton : MonoBehaviour {



	
	public void OnMultiButtonClick () {
		Glob.instanse.isMulti = true; 
		PlayerPrefs.SetInt("Lvl",0); //чтобы уровень соотвествовал сложности
		CustomLevelLoader.LoadLevel("gameMulti");
	}
}
