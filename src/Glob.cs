/*
 * Keeps shared game flags and player names in one lazily created instance. It forwards AMEvents.Ad
 * cross clicks to InetEvents.ClickCross once CrossSubscribe has run.
 */
using UnityEngine;
using System.Collections.Generic;

public class Glob
{
	static Glob _inst;

	public bool firsttime = true;
	public bool hasInternetConnection = true;
	public bool isMulti = true;
	public int MultiNeedScore = 3000;
	public bool OppGotBonuses = false;
	
	public string yourName = "Player";
	public string enemyName = "Enemy";
	public bool isWinner = false;
	
	public List<string> opponentNames;

	public static Glob instanse {
		get {
			if (_inst == null) {
				_inst = new Glob ();
			}
			
			return _inst;
		}
		// Assignments are ignored, so the instance is never replaced.
		set {

		}
	}


	public void CrossSubscribe()
	{
		AMEvents.Ad.CrossClicked+=CrossClik;
	}


	void CrossClik()
	{
		InetEvents.ClickCross();
	}
}
