/*
 * Filters the map list: panels whose names contain the search text are shown, or every panel when
 * the text is empty.
 */
using UnityEngine;

public class mapsearchHandler : MonoBehaviour {

	public GameObject[] maps_panel;
	
	void Start () {
		updateSearch (string.Empty);
	}
	public void updateSearch (string mapName) {
		foreach (GameObject maps in maps_panel) {
			if (mapName == string.Empty) {
				maps.SetActive (true);
			} else if (maps.name.Contains (mapName)) {
				maps.SetActive (true);
			} else {
				maps.SetActive (false);
			}
		}
	}
}
