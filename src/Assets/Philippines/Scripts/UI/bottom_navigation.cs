/*
 * Pages a row of items sideways with next and previous buttons that Start finds by name. Each
 * click moves items_panel with iTween to xStartPos + cur_page * margin and updates which button is
 * interactable. cur_page runs from 0 to item_pages inclusive, so item_pages + 1 positions are
 * reachable.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class bottom_navigation : MonoBehaviour {

	public GameObject items_panel;
	public float margin;
	public int item_pages;
	private int cur_page;
	private Button btn_next;
	private Button btn_prev;

	private GameObject btn_next_obj;
	private GameObject btn_prev_obj;

	public float xStartPos;

	private SoundManager soundManager;

	// Use this for initialization
	void Start () {
		soundManager = GameObject.Find("SoundController")
			.GetComponent<SoundManager>();
		// GameObject.Find skips inactive objects, so both buttons must be active when Start runs.
		btn_next_obj = GameObject.Find ("btn_next");
		btn_prev_obj = GameObject.Find ("btn_prev");
		btn_next = btn_next_obj.GetComponent<Button>();
		btn_prev = btn_prev_obj.GetComponent<Button>();
		WireEvents();
	}

	public void HideUIButtons(){
		btn_next_obj.SetActive(false);
		btn_prev_obj.SetActive (false);

	}

	public void ShowUIButtons(){
		btn_next_obj.SetActive(true);
		btn_prev_obj.SetActive (true);
	}

	void WireEvents(){
		btn_next.onClick.AddListener(() => {
			if(cur_page < item_pages){
				soundManager.PlayClickSound();
				cur_page++;
				// Example: xStartPos 0, margin -500, page 2 gives x = -1000; the sign of margin
				// sets the slide direction.
				float xPos = xStartPos + (cur_page * margin);
				iTween.MoveTo(items_panel, new Vector3(
					xPos,
					items_panel.transform.position.y,
					items_panel.transform.position.z),
					0.2f);
				btn_prev.interactable = true;
				if(cur_page == item_pages){
					btn_next.interactable = false;
				}
			
			}
		});

		btn_prev.onClick.AddListener(() => {
			 if(cur_page > 0){
				soundManager.PlayClickSound();
				cur_page--;
				float xPos = xStartPos + (cur_page * margin);
				iTween.MoveTo(items_panel, new Vector3(
					xPos,
					items_panel.transform.position.y,
					items_panel.transform.position.z),
					0.2f);
				btn_next.interactable = true;
				if(cur_page == 0){
					btn_prev.interactable = false;
				}
			}
			});
		
		// Paging starts at page 0, so previous begins disabled; next stays enabled even when
		// item_pages is 0, though its click then does nothing.
		btn_prev.interactable = false;
	}
	// Update is called once per frame
	void Update () {
	
	}

}
