/*
 * Reads the saved HighScore preference into Score when the component starts.
 */
using UnityEngine;

public class Menu : MonoBehaviour
{
	public int Score;
	public UILabel HighscoreLabel;
	
	void Start ()
	{
		Score = PlayerPrefs.GetInt("HighScore");
	}
	
	void Update ()
	{	
	}
}
