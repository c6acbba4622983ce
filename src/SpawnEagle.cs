/*
 * Instantiates the eagle prefab at the given x and z, at a fixed height of 3.
 */
using UnityEngine;

public class SpawnEagle : MonoBehaviour {

	public GameObject eagle;

	public GameObject spawnEagle(int xPosition, int zPosition)
	{
		GameObject instEagle = Instantiate(eagle);
		instEagle.transform.position = new Vector3(xPosition, 3f, zPosition);

		return instEagle;
	}
}
