/*
 * Holds the count of live wandering animals. spawn_pet raises it and Animal_envaironment lowers
 * it.
 */
using UnityEngine;

public class Static_Pet : MonoBehaviour {
    public static int sumAnimal = 0;
}
