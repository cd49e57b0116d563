/*
 * Sets this UI Image to the sprite that LoadAgain names, searching the sprites loaded once at
 * Start from Resources/art/weapons; Start asks for "101".
 */
using UnityEngine;
using UnityEngine.UI;

public class ChangeImageWeapon : MonoBehaviour {
	public static ChangeImageWeapon instance;
	Sprite weapon;
	Sprite[] sprites ;
	Image myImageComponent;

	void Start()
	{
		instance = this;
		myImageComponent = GetComponent<Image>();
		sprites = Resources.LoadAll<Sprite>("art/weapons");
		weapon = myImageComponent.sprite;

		LoadAgain ("101");
	}

	/// <summary>
	/// The search needs an exact name match; when nothing matches, the image keeps its current
	/// sprite.
	/// </summary>
	public void LoadAgain(string name_weapon)
	{
		for (int i = 0; i < sprites.Length; i++) 
		{
			if (sprites [i].name == name_weapon) {
				myImageComponent.sprite = sprites [i];
				Debug.Log ("name =  " + sprites [i].name);
				break;
			}
		}	
	}

}
