using UnityEngine;
/// <summary>
/// Holds no state or behaviour yet; a placeholder component.
/// </summary>
public class InventoryManager : MonoBehaviour
{
    public InventoryManager()
    {
    }
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
