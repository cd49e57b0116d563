/*
 * Selects forcusLeaderLevel in the current EventSystem at Start, so UI navigation begins there.
 */
using UnityEngine;
using Steamworks;

public class ManagerLeaderboard : MonoBehaviour {

    public GameObject forcusLeaderLevel;

    void Start()
    {
        UnityEngine.EventSystems.EventSystem.current.SetSelectedGameObject(forcusLeaderLevel);
    }	
	void Update () {
	   	
	}
}
