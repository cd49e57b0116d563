/*
 * Every timeSpawn seconds, starting at once, spawns one animal while the shared count is below
 * sumAnimal. By day it picks one of the first three prefabs at random, and at night it uses the
 * fourth. The spawn point is either along an x-span at one of two z offsets or along a z-span at
 * one of two x offsets.
 */
using UnityEngine;

public class spawn_pet : MonoBehaviour {
    public GameObject[] animal;
    public int[] positionX;
    public int[] positionZ;
    public float timeSpawn = 3f;
    public int sumAnimal = 8;
    // Use this for initialization
	void Start () {
        InvokeRepeating("Spawn_pet_random", 0, timeSpawn);
	}
	void Spawn_pet_random()
    {

        if(Static_Pet.sumAnimal < sumAnimal)
        {
            // The count goes up before spawning and down when Animal_envaironment destroys the
            // animal.
            Static_Pet.sumAnimal++;
            int animalIndex;
            if (StaticEnvironment.isDay)
            {
                // The integer range excludes 3, giving 0, 1 or 2. animal needs at least four
                // entries.
                animalIndex = Random.Range(0, 3);
            }
            else
            {
                animalIndex = 3;
            }
            int side = Random.Range(0, 2);
            if (side == 1)
            {
                // Offset from −25 to 24. Only the first two positionZ entries are used.
                int rangex = Random.Range(-25, 25);
                int positionIndex = Random.Range(0, 2);
                Vector3 pos = new Vector3(transform.position.x + rangex, transform.position.y, transform.position.z + positionZ[positionIndex]);
                Spawner.Spawn(animal[animalIndex], pos, Quaternion.identity);
            }
            else
            {
                // Offset from −10 to 9. Only the first two positionX entries are used.
                int rangez = Random.Range(-10, 10);
                int positionIndex = Random.Range(0, 2);
                {
                    Vector3 pos = new Vector3(transform.position.x + positionX[positionIndex], transform.position.y, transform.position.z + rangez);
                    Spawner.Spawn(animal[animalIndex], pos, Quaternion.identity);
                }
            }
        }
        
    }
}
