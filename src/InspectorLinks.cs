/*
 * Holds, for one runner, the components and transforms that FakePlayerController and the movers
 * read. BotSelect fills PlayerTransform, AnimEvents and anotherPlayerTransform at runtime.
 */
using UnityEngine;

public class InspectorLinks : MonoBehaviour {
	
	public BotMoveForward moveForward;
	public BotMoveLeftRight MoveSide;
	public BotMoveUpDown MoveVertical;
	public BotAnimatorEvents AnimEvents;
	public BotAI AIBot;
	
	public Transform PlayerTransform;
	
	public Transform anotherPlayerTransform;//для игры с ботом
	
	public Transform leftRoad;
	public Transform centerRoad;
	public Transform rightRoad;
	
	public Animator[] anims;
	
}
