/*
 * Opens and closes a blacksmith panel when the player is inside this object's trigger and presses
 * E or joystick button 2, while joystick button 1 only closes it. Opening freezes the game through
 * Time.timeScale and hides two Canvas children near the minimap, and closing restores both. The
 * trigger callbacks set the enter flag that Update checks.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class TriggerBlacksmith : MonoBehaviour {
	public static TriggerBlacksmith instance;
	public Texture2D button;
	bool showButton = false;
	public bool isBlacksmith = false;
	public bool enter = false;
	public GameObject blackSmith;
	public GameObject forcus;
	GameObject canvas;
	// Use this for initialization
	void Start () {
		canvas = GameObject.Find("Canvas");
		instance = this;
	}

	public void ActiMiniMapInterac(bool isactive){
		// Relies on Canvas child order: child 5 needs at least six children, or GetChild throws.
		canvas.transform.GetChild (5).GetChild (4).gameObject.SetActive (isactive);
		canvas.transform.GetChild (5).GetChild (5).gameObject.SetActive (isactive);
	}
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.E)|| Input.GetKeyDown(KeyCode.JoystickButton2)){
			// Input is ignored while Blacksmith.instance.isCreate is true.
			if (enter && !Blacksmith.instance.isCreate) {
				isBlacksmith = !isBlacksmith;
				if (isBlacksmith) {
					blackSmith.SetActive (true);
					showButton = false;
					// Update keeps running at timeScale 0, so the panel can still be closed.
					Time.timeScale = 0;
					ActiMiniMapInterac (false);
					EventSystem.current.SetSelectedGameObject (forcus);
				} else {
					showButton = true;
					blackSmith.SetActive (false);
					Time.timeScale = 1;
					ActiMiniMapInterac (true);
				}
			}
		}
		if (Input.GetKeyDown (KeyCode.JoystickButton1)) {
			if (enter && !Blacksmith.instance.isCreate) {
				showButton = true;
				blackSmith.SetActive (false);
				Time.timeScale = 1;
				ActiMiniMapInterac (true);
				isBlacksmith = false;
			}
		}
	}
	void OnTriggerEnter(Collider other){
		if (other.tag == "Player") {
			// With this object at x=3 and the player at x=1, x scale becomes -1 and the sprite
			// mirrors toward the player.
			if (gameObject.transform.position.x > other.transform.position.x ) {
				Vector3 v = new Vector3 (1,1,1);
				v.x = -1.0f;
				transform.localScale = v;
			} else {
				Vector3 v = new Vector3 (1,1,1);
				transform.localScale = v;
			}
			showButton = true;
			enter = true;
		}
	}
	void OnTriggerExit(Collider other){
		if(other.tag == "Player"){
			showButton = false;
			enter = false;
		}
	}
	void Back(){
		gameObject.SetActive (false);
	}
}
