/*
 * Runs a once-a-day prize wheel gated by the time stored under the PlayDate preference. A spin
 * stores the current time and sets a high speed that Update lowers each frame. When the speed runs
 * out, a 2D raycast at the arrow's position finds the segment under it, and that object's name
 * picks the prize. The shop balance is then redrawn and the back button re-enabled.
 */
using UnityEngine;
using UnityEngine.UI;
using System;


public class RouletteScript : MonoBehaviour
{
	public Button spin_btn;
	public Button back_btn;
	public Text spin_waitTime;

	public RectTransform wheel_tr;
	public GameObject center_arrow;
    private float rotationSpeed;
    private bool isRotate;

	public shopManager shop_manager;

	void Start()
	{
		timeCheck();
	}

	private void timeCheck()
	{
		DateTime playTime = Convert.ToDateTime(PlayerPrefs.GetString("PlayDate"));

		// Days counts whole days only, so a spin made 23 hours ago still shows the remaining wait
		// instead of enabling the button.
		int dayCount = DateTime.Now.Subtract(playTime).Days;
		if (dayCount >= 1)
		{
			spin_btn.interactable = true;
			spin_waitTime.text = "Spin";
		}
		else
		{
			spin_btn.interactable = false;
			spin_waitTime.text = Convert.ToString(playTime.AddDays(1).Subtract(DateTime.Now));
		}
	}

    void Update()
    {
        if (isRotate)
        {
            if (rotationSpeed > 0)
            {
                // The int overload of Random.Range excludes its maximum, so the speed drops by 2
                // to 19 each frame, which varies where the wheel stops.
                rotationSpeed -= UnityEngine.Random.Range(2, 20);
                wheel_tr.Rotate(0, 0, rotationSpeed * Time.deltaTime);
            }else
            {
                
                RaycastHit2D hitt = Physics2D.Raycast(center_arrow.transform.position, Vector2.zero);
                if (hitt.collider != null)
                {
                    isRotate = false;
					dropitem_id(hitt.collider.gameObject.name);
                    
                    timeCheck();
					shop_manager.Start();
					back_btn.interactable = true;
				}
                else
                {
                    // If the arrow sits between segments, a little speed is added so the wheel
                    // turns further before the raycast is tried again.
                    rotationSpeed += 40;
                }
            }
        }
    }

    public void startSpin()
    {
        rotationSpeed = 10000;
        isRotate = true;

		PlayerPrefs.SetString("PlayDate", Convert.ToString(DateTime.Now));
		PlayerPrefs.Save();
	}

    public void closeSpin()
    {
        Destroy(gameObject);
    }

    private void dropitem_id(String item_name)
	{
		switch (item_name)
		{
			case "roulette (1)":
				spin_btn.interactable = true;
				// This prize stores a time one day back, so the following timeCheck enables the
				// spin button again at once.
				PlayerPrefs.SetString("PlayDate", Convert.ToString(DateTime.Now.AddDays(-1)));
				PlayerPrefs.Save();
				break;
			case "roulette (2)":
				Globals.receivePoints (100);
				break;
			case "roulette (3)":
				Globals.receiveCasesI(1);
				break;
			case "roulette (4)":
				Globals.receiveCasesIII(1);
				break;
			case "roulette (5)":
				Globals.receivePoints(250);
				break;
			case "roulette (6)":
				Globals.receiveCasesI(2);
				break;
			case "roulette (7)":
				Globals.receiveCasesIII(2);
				break;
			case "roulette (8)":
				Globals.receivePoints(500);
				break;
			case "roulette (9)":
				Globals.receiveCasesI(3);
				break;
			case "roulette (10)":
				Globals.receiveCasesIII(3);
				break;
		}
	}
}
