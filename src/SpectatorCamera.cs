/*
 * Orbits the locally owned camera around a target as one finger drags, keeping distance and pitch
 * within limits. FStart runs one second after Start and seeds yaw and pitch from the current
 * rotation. Update then rebuilds the rotation from them each frame and eases the position toward
 * the orbit point.
 */
using UnityEngine;


public class SpectatorCamera : Photon.MonoBehaviour
{
	public Transform target;	
	public float distance = 1.5f;
	public int cameraSpeed = 5;
	
	public float xSpeed = 175.0f;
	public float ySpeed = 75.0f;

	public int yMinLimit = 10;
	public int yMaxLimit = 80;
	
	public float minDistance = 0.5f;
	public float maxDistance = 1.5f;
	
	public float pinchSpeed;
	
	private float lastDist;
	private float curDist;
	
	private float x;
	private float y;
	
	private Touch touch;
	
	void Start()
	{
		if (photonView.isMine)
			Invoke("FStart", 1);
	}
	
	void FStart()
	{
		if (photonView.isMine)
		{
			Vector3 angles = transform.eulerAngles;
	        x = angles.y;
	        y = angles.x;
		}
	}
		
    void Update ()
	{
		if (photonView.isMine)
		{
			if (target)
			{
				distance = Mathf.Clamp(distance, minDistance, maxDistance);
				
				if (Input.touchCount == 1)
				{
					if (Input.GetTouch(0).phase == TouchPhase.Moved)
					{
						touch = Input.GetTouch(0);
			            // Horizontal drag turns the yaw and vertical drag lowers the pitch, each
			            // scaled by its speed setting and 0.02.
			            x += touch.deltaPosition.x * xSpeed * 0.02f;
			            y -= touch.deltaPosition.y * ySpeed * 0.02f;
					}
				}
				
				y = ClampAngle(y, yMinLimit, yMaxLimit);

				Quaternion rotation = Quaternion.Euler(y, x, 0);
				Vector3 position = rotation * new Vector3(0, 0, -distance) + target.position;
	            
	            transform.position = Vector3.Lerp(transform.position, position, cameraSpeed * Time.deltaTime);
	            transform.rotation = rotation;
			}
		}
	}
	
	/// <summary>
	/// Wraps the angle by one turn only when it lies beyond ±360, then clamps it; with the default
	/// limits a pitch of 95 becomes 80.
	/// </summary>
	static float ClampAngle(float angle, float min, float max)
	{
        if (angle < -360)
        {
            angle += 360;
        }

        if (angle > 360)
        {
            angle -= 360;
        }

        return Mathf.Clamp(angle, min, max);
    }
}
