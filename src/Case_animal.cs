/*
 * Spawns one random animal prefab here on the player's first entry, then destroys this trigger
 * after one second.
 */
using UnityEngine;

public class Case_animal : MonoBehaviour
{

    public GameObject[] animal;
    private bool isFirst = true;
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            if (isFirst)
            {
                // The integer overload of Random.Range excludes 4, so the index is 0 to 3.
                int v_index = Random.Range(0, 4);
                Instantiate(animal[v_index], this.gameObject.transform.position, Quaternion.identity);
                isFirst = false;
                Destroy(this.gameObject, 1f);
            }
        }
    }
}
