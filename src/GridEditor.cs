/*
 * Each AddItemToGrid call counts itself, makes a copy of the text prefab and moves it under the
 * configured container object.
 */
using UnityEngine;
using UnityEngine.UI;

public class GridEditor : MonoBehaviour {

	int counter = 0;

	public GameObject gridThatStoresTheItems;
	public Text itemPrefab;

	// Use this for initialization
	void	Start ()
	{
		
	}

	public void AddItemToGrid(){
		counter++;
		Text item = Instantiate (itemPrefab);
		item.transform.parent = gridThatStoresTheItems.transform;
	}
}
