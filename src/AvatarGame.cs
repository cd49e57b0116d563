/*
 * Sets this Image's sprite from the player choice saved in PlayerPrefs. In one-player mode it
 * reads P_S_Player1. In two-player mode the object named avatar1 reads P_S_Player1 and avatar2
 * reads P_S_Player2. Check maps Player_01 through Player_05 to sprites 0 through 4, and any other
 * id leaves the sprite unchanged.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
public class AvatarGame : MonoBehaviour
{
    string avatar_name;
    Image myImageComponent;
    public Sprite[] sprites;
    static Dictionary<string, int> cz;
    void Start()
    {
        myImageComponent = GetComponent<Image>();
        ChangeImage();
    }
    void ChangeImage()
    {
        if (!StaticClass.is2Player)
        {
            string player = PlayerPrefs.GetString("P_S_Player1");
            Check(player);
        }
        else
        {
            string player1 = PlayerPrefs.GetString("P_S_Player1");
            string player2 = PlayerPrefs.GetString("P_S_Player2");
            // An object with any other name keeps its existing sprite.
            if (this.gameObject.name == "avatar1")
            {
                Check(player1);
            }
            if (this.gameObject.name == "avatar2")
            {
                Check(player2);
            }
        }
    }
    void Check(string id)
    {
        switch (id)
        {
            case "Player_01":
                myImageComponent.sprite = sprites[0];
                break;
            case "Player_02":
                myImageComponent.sprite = sprites[1];
                break;
            case "Player_03":
                myImageComponent.sprite = sprites[2];
                break;
            case "Player_04":
                myImageComponent.sprite = sprites[3];
                break;
                
            case "Player_05":
                myImageComponent.sprite = sprites[4];
                break;
        }
    }
}
