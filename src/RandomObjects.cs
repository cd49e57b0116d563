/*
 * Scatters copies of objectToPlace at y = 0 over a grid that starts at this object's x and z and
 * extends radius units along each axis, stepping xDistance and zDistance. Each cell rolls
 * Random.Range(0, ratio) and places an object only on a roll of exactly 10. With ratio 100, that
 * gives about one object per 100 cells. Placement runs once, in Start.
 */
using System.Collections.Generic;
using UnityEngine;

public class RandomObjects : MonoBehaviour {

	
	private List<int> arr = new List<int>();
	private int posX, posZ;

	[Range (5f, 1000f)]
	public int ratio;
	[Range (1f, 15f)]
	public int xDistance = 1;
	[Range (1f, 15f)]
	public int zDistance = 1;
	[Range (50, 1000)]
	public int radius = 200;
	[Range (-800, 700)]
	private int sizeX;
	[Range (-800, 700)]
	private int sizeZ;
	public int radiusX = 10;
	public int radiusZ = 10;
	
	public GameObject objectToPlace;
	private int ran;
	private GameObject newObject;
	
	
	void Start () {
		Place();
	}

	void Place() {
		// Positions are truncated to whole units, so the grid starts at the integer part of the
		// transform.
		posX = ((int)transform.position.x);
		posZ = ((int)transform.position.z);
		sizeX = posX + radius;
		sizeZ = posZ + radius;

		for (int i = posX; i < sizeX; i += xDistance) {
			for (int j = posZ; j < sizeZ; j += zDistance) {
				int rand = Random.Range (0, ratio);
				if (rand == 10) {
					newObject = (GameObject)Instantiate(objectToPlace, new Vector3(i, 0f, j), Quaternion.identity);
				}
			}
		}
	}

	
}
