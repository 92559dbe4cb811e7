using UnityEngine;


public class ScrollScript : MonoBehaviour
{
	
	public CaseScript cs;
	
	// Update is called once per frame
	void Update ()
	{
		// While the case is opening, this moves along local x at cs.scrollSpeed units per second.
		if (cs.openCase)
		{
			this.gameObject.transform.Translate(new Vector2(cs.scrollSpeed, 0)*Time.deltaTime);
		}
		
	}
}
