/*
 * Draws two 20-pixel buttons at the top-right corner that hide this camera's viewport or restore
 * it as a small corner view.
 */
using UnityEngine;

public class MapZoom : MonoBehaviour {

    void OnGUI()
    {
        if (GUI.Button(new Rect(Screen.width - 20, 0, 20, 20), "-"))
        {
            Debug.Log("hide and display camera");
            GetComponent<Camera>().rect = new Rect(0, 0, 0, 0);
        }
        if (GUI.Button(new Rect(Screen.width - 40, 0, 20, 20), "+"))
        {
            GetComponent<Camera>().rect = new Rect(0.8f, 0.8f, 0.2f, 0.3f);
            Debug.Log("hide and display camera");
        }
    }
}
