/*
 * Closes a settings sub-panel from its close button: plays the click sound, makes the settings
 * buttons usable again, moves controller focus to forcusSetting and hides panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class BackSetting : MonoBehaviour {
	public GameObject panel;
	public GameObject forcusSetting;

	public Button btn_close_panel;
	public AudioClip click_UI;
	private AudioSource audios;

	void Start () {
		audios =GetComponent<AudioSource>();
		btn_close_panel.onClick.AddListener(ClickClose);
	}

	void ClickClose()
	{
		audios.PlayOneShot(click_UI,StaticClass.volume_sound_effect_current);
		Setting_panel.intance.SetInterac(true);
		UnityEngine.EventSystems.EventSystem.current.SetSelectedGameObject(forcusSetting);
		panel.SetActive (false);
	}

}
