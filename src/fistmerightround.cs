using UnityEngine;

public class fistmerightround : MonoBehaviour {
	// Update is called once per frame
	void Update () {
		// 150 degrees per second, which is one full turn every 2.4 s.
		transform.Rotate(0, 0, -150 * Time.deltaTime);
	}
}
