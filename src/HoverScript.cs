/*
 * Shows shop item details for a UI element whose GameObject name is a numeric item ID. On start it
 * reveals a marker child if that ID is in the saved bought list. On hover or selection it looks up
 * the item, loads its weapon sprite into itemImage and writes its description into the Text on the
 * object named "des".
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class HoverScript : MonoBehaviour, IPointerDownHandler, IPointerEnterHandler, IPointerExitHandler, ISelectHandler
{
    public GameObject playerGunObj;
    
    private List<Items> listBought;
    public bool isShop;
    Sprite myTexture;
    public Image itemImage;
    // Use this for initialization
    public void Start()
    {
        // The bought list is stored in PlayerPrefs as one '.'-separated string under
        // "P_S_ListBought".
        if (isShop && DataShop.CheckExitItem(DataShop.ConvertStringToList(PlayerPrefs.GetString("P_S_ListBought"),'.'),gameObject.name))
        {
            // The marker is only switched on here, never off, and only in shop mode.
            gameObject.transform.GetChild(0).gameObject.SetActive(true);
        }
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        
    }

    public void OnPointerEnter(PointerEventData eventData)
    {

        // Selecting the object also makes Unity call OnSelect, which runs the same lookup.
        EventSystem.current.SetSelectedGameObject(this.gameObject);
            // int.Parse throws if the object's name is not a number.
            Items itm = DataShop.GetByID(int.Parse(gameObject.name));
            ChangeTexture(itm.itemId.ToString(), playerGunObj);
            
            GameObject description = GameObject.Find("des");
            description.GetComponent<Text>().text = itm.itemDescription;
        
    }

    public void OnPointerExit(PointerEventData eventData)
    {

    }

    public void OnSelect(BaseEventData eventData)
    {
            Items itm = DataShop.GetByID(int.Parse(gameObject.name));
            ChangeTexture(itm.itemId.ToString(), playerGunObj);
            
            GameObject description = GameObject.Find("des");
            description.GetComponent<Text>().text = itm.itemDescription;
        
    }
    private void ChangeTexture(string path, GameObject obj)
    {
        // The path comes from the item ID, so ID 3 loads "art/weapons/3" from a Resources folder.
        myTexture = (Sprite)Resources.Load("art/weapons/" + path, typeof(Sprite));
        itemImage.sprite = myTexture;
    } 
}
