/*
 * Plays the screen's audio sources only while the PLAYER_PREF_SOUND preference equals 1, so a
 * missing preference, which GetInt reads as 0, keeps everything silent. Click, adding and camera
 * sounds are skipped, not restarted, while their source is still playing. The handlers are
 * attached to EventBroadcaster's static events in OnEnable and detached in OnDestroy.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SoundManager : MonoBehaviour {


    public AudioSource BackgroundMusic;
    public AudioSource ClickSounds;
    public AudioSource CameraSounds;
    public AudioSource addingSounds;

    private AudioSource[] allAudioSources;
    private bool playingFirstTime;

    // Use this for initialization
    void Start () {

        // Music starts here when sound is on; PlayBackgroundMusic checks isPlaying, so a later
        // call from another script does not restart it.
        if(PlayerPrefs.GetInt(Constants.PLAYER_PREF_SOUND) == 1)
        {
            BackgroundMusic.Play();
        }
    }

    // Update is called once per frame
    void Update () {
	}

    void OnEnable()
    {
        // The static events hold a reference to this instance, so the matching removals in
        // OnDestroy are needed to stop calls reaching a destroyed object.
        EventBroadcaster.TouchDown_Click_Event += ButtonPressed;
        EventBroadcaster.GameOver_Event += GameOver;
        EventBroadcaster.GamePaused_Event += GamePaused;
        EventBroadcaster.LevelCompleted_Event += LevelCompleted;
    }

    void OnDestroy()
    {
        EventBroadcaster.TouchDown_Click_Event -= ButtonPressed;
        EventBroadcaster.GameOver_Event -= GameOver;
        EventBroadcaster.GamePaused_Event -= GamePaused;
        EventBroadcaster.LevelCompleted_Event -= LevelCompleted;
    }

    public void LevelCompleted()
    {
    }


    public void GameOver()
    {
        Debug.Log("On Game Over Sound Manager");
    }

    public void GamePaused()
    {
        Debug.Log("On Game Paused Sound Manager");
    }

    public void PlayBackgroundMusic()
    {
        if(PlayerPrefs.GetInt(Constants.PLAYER_PREF_SOUND) == 1 && !BackgroundMusic.isPlaying)
        {
            BackgroundMusic.Play();
        }
    }

    public void StopBackgroundMusic()
    {
        BackgroundMusic.Stop();
    }

    public void ButtonPressed()
    {
        // Shares ClickSounds and the same checks with PlayClickSound, so an event-driven click and
        // a direct call never overlap on that source.
        if (PlayerPrefs.GetInt(Constants.PLAYER_PREF_SOUND) == 1 && !ClickSounds.isPlaying)
        {
            ClickSounds.Play();
        }
    }

    public void PlayReloadSound()
    {
        if (PlayerPrefs.GetInt(Constants.PLAYER_PREF_SOUND) == 1)
        {
            StartCoroutine(ReloadGun());
        }
    }

    public void PlayClickSound()
    {
        if (PlayerPrefs.GetInt(Constants.PLAYER_PREF_SOUND) == 1 && !ClickSounds.isPlaying)
        {
            ClickSounds.Play();
        }
    }

    public void PlayAddingSound()
    {
        if(PlayerPrefs.GetInt(Constants.PLAYER_PREF_SOUND) == 1 && !addingSounds.isPlaying)
        {
            addingSounds.Play();
        }
    }

    public void PlayCamersSound()
    {
        if(PlayerPrefs.GetInt(Constants.PLAYER_PREF_SOUND) == 1 && !CameraSounds.isPlaying)
        {
            CameraSounds.Play();
        }
    }

    IEnumerator ReloadGun()
    {
        yield return new WaitForSeconds(0.5f);
    }

}
