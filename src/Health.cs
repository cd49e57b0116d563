/*
 * Empty component; Player fetches it from the Health1 or Health2 scene objects.
 */
using UnityEngine;
using UnityEngine.UI;

public class Health : MonoBehaviour
{
}
