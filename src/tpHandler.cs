using UnityEngine;

public class tpHandler : MonoBehaviour
{
	
	/// <summary>
	/// Destination transform; this class only holds it and does nothing at Start.
	/// </summary>
	public Transform dest_point;
	
	// Use this for initialization
	void Start ()
	{
		
	}
}
