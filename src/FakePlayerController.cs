using UnityEngine;

public class FakePlayerController : MonoBehaviour {

	[HideInInspector]
	public InspectorLinks links;
	
	public bool InitOnStart = false;//Связано с обучением 
	
	public bool isBot = false;//Связано с игрой с ботом
	
	public float speed;
	public float sideSpeed;
	public float fallAcceleration;
	
	public float UpSpeed;
	public float RiseHeight;
	
	/// <summary>
	/// Keeps the configured RiseHeight, because OnRope can temporarily set it to 5.
	/// </summary>
	float rHeight;
	
	public int currentRoad = 0;//for AI
	
	/// <summary>
	/// Holds the pending side move for OnRope: 0 none, 1 left, 2 right.
	/// </summary>
	int pressed = 0;
	
	public bool ControlsEnabled = false;//для блокировки множественных нажатий
	
	void Start () {
		if(InitOnStart){
			InitController();
		}	
	}
	
	public void SetAnimBool(string name, bool value){
		foreach(Animator anim in links.anims)
		{
			// Only enabled animators on active objects are updated.
			if(anim.enabled && anim.gameObject.activeInHierarchy)
			{
				anim.SetBool(name, value);
			}
		}
	}
	
	void BeginFly(){
		SetAnimBool("Start",false);
		SetAnimBool("Jamp",true);
		Invoke("StartMoveForward",0.3f);
	}
	
	void EnableControlos(){
		// Restores the normal rise height after a sideways jump.
		RiseHeight = rHeight;
		ControlsEnabled = true;
	}
	
	void StartMoveForward () {
		SetAnimBool("Jamp",false);
		OnRightPressed();
		links.moveForward.BeginMoveForward();
		links.MoveVertical.BeginFall();
		
		if(isBot){
			links.AIBot.BeginAI();
		}
	}
	
	public void InitController () {
		// Subscribing before links is set lets game start call BeginFly. OnDisable removes this
		// subscription.
		StaticEvents.onGameBegin += BeginFly;
		
		rHeight = RiseHeight;
		
		links = GetComponent<InspectorLinks>();
		
		links.moveForward.controller = this;	
		links.MoveSide.controller = this;
		links.MoveVertical.controller = this;
		links.AIBot.controller = this;
		
		
		links.moveForward.CustomStart();
		links.MoveSide.CustomStart();
		links.MoveVertical.CustomStart();
		links.AIBot.CustomStart();
		
		links.AnimEvents.onRopeBegin += OnRope;
		links.AnimEvents.onWebOff += EnableControlos;
		
		SetAnimBool("Start", true);//нужно ставить после инициализации скриптов
	}
	
	void OnDisable(){
		StaticEvents.onGameBegin -= BeginFly;
		// Without InitController having run, links is null and there are no animation handlers to
		// remove.
		if (links == null) return;
		links.AnimEvents.onRopeBegin -= OnRope;
		links.AnimEvents.onWebOff -= EnableControlos;
	}
	
	public void OnRightPressed () {
		if(ControlsEnabled){
			pressed = 2;
			SetAnimBool("Right",true);
			ControlsEnabled = false;
		}
	}
	
	public void OnLeftPressed () {
		if(ControlsEnabled){
			pressed = 1;
			SetAnimBool("Left",true);
			ControlsEnabled = false;
		}
	}
	
	public void OnUpPressed () {
		if(ControlsEnabled){
			// An up press uses the same "Right" animation but leaves pressed at 0, so OnRope rises
			// with the normal height and changes no lane.
			SetAnimBool("Right",true);
			ControlsEnabled = false;
		}
	}
	
	void OnRope(){
		// A sideways jump rises 5 units, whatever the configured height.
		if(pressed == 1 || pressed == 2){
			RiseHeight = 5f;
		}
		
		links.MoveVertical.BeginRise();
		if(pressed == 1){
			links.MoveSide.MoveLeft();
		}
		if(pressed == 2){
			links.MoveSide.MoveRight();
		}
		pressed = 0;
	}
	
	public void OnRoadChange () {
		currentRoad = links.MoveSide.currentRoad;
	}
	
	void Update () {
		if(Input.GetKeyDown(KeyCode.K)){
			OnRightPressed();
		}
		if(Input.GetKeyDown(KeyCode.J)){
			OnLeftPressed();
		}
		if(Input.GetKeyDown(KeyCode.I)){
			OnUpPressed();
		}
	}
}
