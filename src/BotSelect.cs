/*
 * Chooses which bot model to show, points InspectorLinks at that model's transform and animation
 * events, then initializes the controller. The controller must start after the links are filled,
 * because each mover's CustomStart reads PlayerTransform.
 */
using UnityEngine;

public class BotSelect : MonoBehaviour {
	
	
	public bool TakeFromPrefs = false;	
	
	public enum BotType {girl,man,fatMan};
	public BotType typeOfBot;
	
	public GameObject girlObject;
	public GameObject manObject;
	public GameObject fatManObject;
	
	public FakePlayerController controller;
	
	public Transform[] AnotherPlayerTransforms;
	
	InspectorLinks links;
	
	void Start () {
		links = GetComponent<InspectorLinks>();
		// Random.Range(0,2) yields 0 or 1, and the bot type is 0 man, 1 girl, 2 fatMan. With
		// selected character 0 the result becomes 1 or 2 (girl or fatMan). With 1 it becomes 0 or
		// 2 (man or fatMan). With any other value it stays 0 or 1 (man or girl).
		if(TakeFromPrefs){
			int randomForBot = Random.Range(0,2);
			int selectedCharacter = PlayerPrefs.GetInt("Character");
			if(selectedCharacter == 0){
				randomForBot++;
			}
			if(selectedCharacter == 1){
				randomForBot = 2 * randomForBot;
			}
			// The tracked opponent transform is indexed by the stored character, so the array
			// needs an entry for each possible value.
			links.anotherPlayerTransform = AnotherPlayerTransforms[selectedCharacter];
			if(randomForBot == 0){
				typeOfBot = BotType.man;
			}
			if(randomForBot == 1){
				typeOfBot = BotType.girl;
			}
			if(randomForBot == 2){
				typeOfBot = BotType.fatMan;
			}
		}
		
		// Only the chosen model stays active, and a missing model object is skipped.
		if(girlObject != null){
			girlObject.SetActive(typeOfBot == BotType.girl);
		}
		if(manObject != null){
			manObject.SetActive(typeOfBot == BotType.man);
		}
		if(fatManObject != null){
			fatManObject.SetActive(typeOfBot == BotType.fatMan);
		}
		
		
		if(typeOfBot == BotType.girl){
			links.PlayerTransform = girlObject.transform;
			links.AnimEvents = girlObject.GetComponent<BotAnimatorEvents>();			
		}
		
		if(typeOfBot == BotType.man){
			links.PlayerTransform = manObject.transform;
			links.AnimEvents = manObject.GetComponent<BotAnimatorEvents>();	
		
		}
		
		if(typeOfBot == BotType.fatMan){
			links.PlayerTransform = fatManObject.transform;
			links.AnimEvents = fatManObject.GetComponent<BotAnimatorEvents>();
		}
		
		
		
		controller.InitController();
	}
}
