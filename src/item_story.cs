/*
 * When enabled, shows the image and part label for the player's next story step and clears
 * StaticClass.isStory. OffObject hides it again.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(AudioSource))]
public class item_story : MonoBehaviour {
	public Sprite[] sprites;
	private Image myImageComponent;
	public Text txt_part;
    private AudioSource audios;
	void OnEnable(){
        StaticClass.isStory = false;

        audios = GetComponent<AudioSource>();
        audios.volume = StaticClass.volume_sound_effect_current;

        myImageComponent = this.gameObject.transform.GetChild(0).GetChild(0).GetComponent<Image>();



        // Part cycles 1, 2, 3; for example, step 6 gives 6 % 3 = 0, which becomes part 3. The
        // sprite changes every three steps: steps 1–3 use sprites[0], and step 13 and above use
        // sprites[4].
        int v_Story = PlayerPrefs.GetInt ("P_Story_Player") + 1;
		int v_part = v_Story % 3;
		if (v_part == 0)
			v_part = 3;
        if (v_Story < 16)
            txt_part.text = "Description character part " + v_part;

		if (v_Story < 4) {
			myImageComponent.sprite = sprites [0];
		} else if (v_Story < 7) {
			myImageComponent.sprite = sprites [1];
		} else if (v_Story < 10) {
			myImageComponent.sprite = sprites [2];
		} else if (v_Story < 13) {
			myImageComponent.sprite = sprites [3];
		} else {
			myImageComponent.sprite = sprites [4];
		}
	}
	public void OffObject(){
		this.gameObject.SetActive (false);
	}
}
