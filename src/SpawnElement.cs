/*
 * Returns an inactive copy of element placed at (0, 0, -20), for the caller to activate.
 */
using UnityEngine;

public class SpawnElement : MonoBehaviour {


	public GameObject spawnElement(GameObject element)
	{
		GameObject elem = Instantiate(element);

		elem.transform.position = new Vector3(0, 0, -20);
		elem.SetActive(false);

		return elem;
	}
}
