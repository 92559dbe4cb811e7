/*
 * Spawns the wheel panel under a parent and hands it the shop manager, so the wheel can redraw the
 * balance after a prize.
 */
using UnityEngine;

public class roulleteManager : MonoBehaviour {

    public shopManager shop_manager;

    public GameObject parent_panel;
    public GameObject wheelOpen_panel;

    private RouletteScript wheelOpen_manager;

    // Use this for initialization
    void Start () {
		// On first run PlayDate is set one day back, so a new player can spin at once.
		if (!PlayerPrefs.HasKey("PlayDate"))
			PlayerPrefs.SetString ("PlayDate",System.Convert.ToString(System.DateTime.Now.AddDays(-1)));
   }
	
	public void openWheel () {
        wheelOpen_manager = Instantiate(wheelOpen_panel, parent_panel.transform).GetComponent(typeof(RouletteScript)) as RouletteScript;
        wheelOpen_manager.shop_manager = shop_manager;
        wheelOpen_manager = null;
	}
}
