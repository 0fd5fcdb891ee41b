/*
 * Drives the in-game settings menu. Start finds the settings, sound, home and reset controls by
 * name, scales the slide distances with Utils.getY, wires the handlers, and sets the sound toggle
 * from ApplicationCommon.sound_status. The settings button alternately slides sound and home down
 * and back up. Home and Escape fade to the "main" scene, and reset opens a confirmation popup
 * whose confirm reloads the current scene and whose cancel shrinks it away. isPopupOpen lets
 * Escape close the popup before leaving the scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class ui_handler : MonoBehaviour {

	private GameObject btnSettings;
	private GameObject btnSound;
	private GameObject btnHome;
	private GameObject btnReset;

	/// <summary>
	/// Design-unit distances that Start passes through Utils.getY; home travels about twice as far
	/// as sound, 235 against 117.
	/// </summary>
	private float yDeltaHome = 235;
	private float yDeltaSound = 117;

	private bool isOpen = false;
	private bool isPopupOpen = false;
	public GameObject reset_confirmation_popup;

	private SoundManager soundManager;

	// Use this for initialization
	void Start () {
		soundManager = GameObject.Find("SoundController")
			.GetComponent<SoundManager>();
		btnSettings = GameObject.Find("btn_settings");
		btnSound = GameObject.Find("btn_sound");
		btnHome = GameObject.Find("btn_home");
		btnReset = GameObject.Find("btn_reset");
		yDeltaHome = Utils.getY(yDeltaHome);
		yDeltaSound = Utils.getY(yDeltaSound);
		WireEventHandlers();
		if(ApplicationCommon.sound_status == 1){
			// The listener is already wired, so if this changes isOn it fires onValueChanged,
			// which writes prefs and starts or stops music.
			btnSound.GetComponent<Toggle>().isOn = true;
		} else {
			btnSound.GetComponent<Toggle>().isOn = false;
		}
	}

	public void HideUIButtons(){
		btnSound.SetActive(false);
		btnSettings.SetActive(false);
		btnHome.SetActive(false);
		btnReset.SetActive(false);
	}

	public void ShowUIButtons(){
		btnSound.SetActive(true);
		btnSettings.SetActive(true);
		btnHome.SetActive(true);
		btnReset.SetActive(true);
	}
		
	void WireEventHandlers(){
		btnSettings.GetComponent<Button>().onClick.AddListener(() => {
			soundManager.PlayClickSound();
			// isOpen flips on each click, and MoveBy is relative, so a quick second click starts
			// the opposite tween while the first is still running.
			if(!isOpen){
				isOpen = true;
				iTween.MoveBy(btnSound, new Vector3(0, -yDeltaSound, 0), 0.5f);
				iTween.MoveBy(btnHome, new Vector3(0, -yDeltaHome, 0), 1f);
			} else {
				isOpen = false;
				iTween.MoveBy(btnSound, new Vector3(0, yDeltaSound, 0), 0.5f);
				iTween.MoveBy(btnHome, new Vector3(0, yDeltaHome, 0), 1f);
			}

		});

		btnHome.GetComponent<Button>().onClick.AddListener(() => {
			soundManager.PlayClickSound();
			Fader.Instance
				.FadeIn(1.0f)
				.Pause(1.0f)
				.LoadLevel("main")
				.FadeOut(1.0f);

		});

		btnReset.GetComponent<Button>().onClick.AddListener(() => {
			soundManager.PlayClickSound();
			if(!isPopupOpen){
				isPopupOpen = true;
				// The popup shows by scaling to 1 and hides by scaling to 0; the guard stops a
				// second open tween.
				iTween.ScaleTo(reset_confirmation_popup, new Vector3(1, 1, 1), 1f);
			}

		});

		btnSound.GetComponent<Toggle>().onValueChanged.AddListener((value) => {
			if(value){
				soundManager.PlayClickSound();
				ApplicationCommon.sound_status = 1;
				// Stored under Constants.PLAYER_PREF_SOUND, and Save runs right after, so the
				// choice survives a restart.
				PlayerPrefs.SetInt(Constants.PLAYER_PREF_SOUND, 1);
				soundManager.PlayBackgroundMusic();
			
			} else {
				ApplicationCommon.sound_status = 0;
				PlayerPrefs.SetInt(Constants.PLAYER_PREF_SOUND, 0);
				soundManager.StopBackgroundMusic();
			}
			PlayerPrefs.Save();

		});

		// Looked up once in Start, so the popup's buttons must be active then because Find skips
		// inactive objects.
		GameObject.Find("btn_reset_confirm").GetComponent<Button>().onClick.AddListener(() => {
			soundManager.PlayClickSound();
			isPopupOpen = false;
			// Reloading the current scene resets every object in it.
			Application.LoadLevel(Application.loadedLevel);
		});
		
		GameObject.Find("btn_reset_cancel").GetComponent<Button>().onClick.AddListener(() => {
			soundManager.PlayClickSound();
			isPopupOpen = false;
			iTween.ScaleTo(reset_confirmation_popup, new Vector3(0, 0, 0), 0.5f);
		});


	}

	// Update is called once per frame
	void Update () {
		// On Android the back button is reported as KeyCode.Escape.
		if(Input.GetKeyDown(KeyCode.Escape)){
			soundManager.PlayClickSound();
			if(isPopupOpen){
				isPopupOpen = false;
				iTween.ScaleTo(reset_confirmation_popup, new Vector3(0, 0, 0), 0.5f);
			} else {
				Fader.Instance
					.FadeIn(1.0f)
					.Pause(1.0f)
					.LoadLevel("main")
					.FadeOut(1.0f);

			}
		}
	}
}
