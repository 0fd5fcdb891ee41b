/*
 * Lets a makeup item be dragged, but only while ApplicationCommon.SelectedMakeupItem equals its
 * item_type. A press on its collider rotates it by tap_rotation and starts a drag. Each later
 * frame it follows the pointer and sends the screen position to
 * MainControllerHandler.HandleMakeupControl. Release snaps it back to default_position and undoes
 * the rotation.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Compared with ApplicationCommon.SelectedMakeupItem to decide which item responds to input.
/// </summary>
public enum MAKEUP_ITEMS{ NONE, CROWN, FACES, EYEBROW, EYE, EYESHADOW, EYELASH, EYELINER, BLUSHON, HAIR, LIPS, 
	EARRING, TATTOOS

};

public class drag_item : MonoBehaviour {
	private MainControllerHandler mainController;
	private Vector3 pos;
	public Vector3 default_position;
	public MAKEUP_ITEMS item_type;
	public Vector3 tap_rotation;
	private bool isDragging = false;
	// Use this for initialization
	void Start () {
		mainController = GameObject.Find("MainController").GetComponent<MainControllerHandler>();
		// Keeps the screen from dimming while the user drags.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}
	
	// Update is called once per frame
	void Update () {
		if(ApplicationCommon.SelectedMakeupItem == item_type){
			MoveUpdate ();
		}

	}

	void MoveUpdate()
	{

		if(Input.GetMouseButtonDown(0))
		{
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			if(Physics.Raycast(ray, out hit, 100)) {
				if(hit.collider.transform == transform) {
					transform.Rotate(tap_rotation);
					isDragging = true;
				}
			}
		} else if(Input.GetMouseButtonUp( 0 ) && isDragging) {
			// The reset uses localPosition while dragging sets world position, so default_position
			// is in the parent's space.
			transform.localPosition = default_position;
			isDragging = false;
			transform.Rotate(-tap_rotation);
		} else if(isDragging){
			
			// A depth of 1 puts the item one unit in front of the camera at the pointer.
			pos = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 1));
			mainController.HandleMakeupControl(Input.mousePosition.x, Input.mousePosition.y);	
			transform.position = pos;
			
		}
		
	}
}
