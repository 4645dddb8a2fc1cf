/*
 * Provides two process-wide events, game start and bot bonus total, raised through null-checked
 * helper methods. Handlers stay attached until removed, because the events are static.
 */
using UnityEngine;

public class StaticEvents {

	public delegate void SimnpleEvent();
	
	public static event SimnpleEvent onGameBegin;
	
	public static void BeginGame()
	{
		if (onGameBegin != null)
		{
			onGameBegin();
		}
	}
	
	public delegate void IntEvent(int evN);
	
	public static event IntEvent onBotGotBonus;
	
	/// <summary>
	/// Passes on the bot's cumulative bonus, which BotAnimatorEvents increases by 10 per coin.
	/// </summary>
	public static void TakeBotBonus(int bonusTake)
	{
		if (onBotGotBonus != null)
		{
			onBotGotBonus(bonusTake);
		}
	}
}
