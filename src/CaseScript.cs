/*
 * Runs a case-opening roulette. At Start it fills a container with 200 tiles, each given a rarity
 * by weighted chance and a sprite from the current case's sets. caseBttn starts it with a random
 * deceleration, and Update slows the scroll while raycasting at a center line. When the scroll
 * stops over a tile, the tile's sprite name goes through one of four per-case tables. Each table
 * awards points through Globals.receivePoints or an item through inv_manager. The drop panel then
 * shows the sprite, the shop manager restarts and this object is destroyed.
 */
using UnityEngine;
using UnityEngine.UI;

using System;
using System.Collections.Generic;

public class CaseScript : MonoBehaviour{
    public invManager inv_manager;

    public bool openCase;
    public GameObject[] prefabs;
    public GameObject sp;
    public WSprites[] ws;

    /// <summary>
    /// Update only eases this toward 0: with velocity 150, the starting -20 reaches 0 in about 0.13
    /// s.
    /// </summary>
    public float scrollSpeed = -20;
    /// <summary>
    /// Units per second at which scrollSpeed nears zero; caseBttn replaces the default with a
    /// random 125–174.
    /// </summary>
    private float velocity = 3;

    /// <summary>
    /// One image per rarity, indexed 0–4 like prefabs; simulateCases sets a fresh sprite on the
    /// matching image just before instantiating prefabs[im].
    /// </summary>
    public Image[] prefabsImages;

    public Image finalDrop;
    public GameObject dropPan;

    /// <summary>
    /// Selects both the sprite set in ws and the drop table in Update: 0 basic, 1 elite, 2 gloves,
    /// 3 firearms; any other value awards nothing.
    /// </summary>
    public int currentCase;
    private bool wasPlayed;
    private bool wasPlayedDrop;

    private string Index;
    public GameObject center_line;

    public Button openCase_btn;

    public shopManager shop_manager;

    static Dictionary<string, int> gw;
    static Dictionary<string, int> gx;
    static Dictionary<string, int> gy;
    static Dictionary<string, int> gz;

    void Start(){
		simulateCases ();
	}

	void Update()   {
        if (openCase)
        {
            scrollSpeed = Mathf.MoveTowards(scrollSpeed, 0, velocity * Time.deltaTime);
            // A raycast with a zero direction returns the 2D collider at that point, the tile
            // under the line.
            RaycastHit2D hit = Physics2D.Raycast(center_line.transform.position, Vector2.zero);
            if ((hit.collider != null))
            {
                // Mathf.MoveTowards lands exactly on 0 instead of creeping toward it, so this
                // equality test does fire.
                if (scrollSpeed == 0 && !wasPlayedDrop)
                {
                    dropPan.SetActive(true);

                    finalDrop.sprite = hit.collider.gameObject.GetComponent<Image>().sprite;

                    if (currentCase == 0)
                    {
                        // The sprite's asset name is the lookup key, so sprite names must match
                        // the case strings in the tables.
                        dropitem_id(hit.collider.gameObject.GetComponent<Image>().sprite.name);
                    }
                    if (currentCase == 1)
                    {
                        dropitem_idElite(hit.collider.gameObject.GetComponent<Image>().sprite.name);
                    }
                    if (currentCase == 2)
                    {
                        dropitem_idGloves(hit.collider.gameObject.GetComponent<Image>().sprite.name);
                    }
                    if (currentCase == 3)
                    {
                        dropitem_idFirearms(hit.collider.gameObject.GetComponent<Image>().sprite.name);
                    }

                    // Between this check and the next, wasPlayedDrop ends up true for every tag,
                    // so the drop runs once.
                    if (hit.collider.gameObject.tag!="Red" && hit.collider.gameObject.tag != "Yellow")
                    {
                        wasPlayedDrop = true;
                    }
                    if ((hit.collider.tag == "Red" || !wasPlayedDrop && hit.collider.tag == "Yellow"))
                    {
                        wasPlayedDrop = true;
                    }

                    openCase_btn.interactable = true;

                    // Destroy removes the roulette at the end of this frame, so each opening needs
                    // a new instance.
                    openCase = false; shop_manager.Start();
                    Destroy(gameObject);
                }
                else if (!wasPlayed) { Index = hit.collider.gameObject.name; wasPlayed = true; }
                if (Index != hit.collider.gameObject.name) { wasPlayed = false; }
            }
            else if (scrollSpeed==0)
            {
                scrollSpeed = Mathf.MoveTowards(scrollSpeed, -10, (10*velocity) * Time.deltaTime);
            }
        }
    }

    public void caseBttn()
    {
        openCase = true;
        gameObject.SetActive(true);
        // The int overload excludes 175, giving 125–174.
        velocity= UnityEngine.Random.Range(125, 175);
    }

    void simulateCases()
    {
        for (int y = 0; y < 200; y++)
        {
            // Thresholds give rarity odds out of 1000: 0–700 white (701), 701–850 blue (150),
            // 851–930 purple (80), 931–980 pink (50), 981–999 red (19).
            int num = UnityEngine.Random.Range(0, 1000);
            int im = 0;
            if (num <= 700)
            {//white
                im = 0;
                // Each rarity array in ws[currentCase] needs at least one sprite, since
                // Random.Range(0, 0) returns 0 and an empty array has no index 0.
                prefabsImages[0].sprite = ws[currentCase].pointsW[UnityEngine.Random.Range(0, ws[currentCase].pointsW.Length)];
            }
            else if (num > 700 && num <= 850)
            {//blue
                im = 1;
                prefabsImages[1].sprite = ws[currentCase].blueW[UnityEngine.Random.Range(0, ws[currentCase].blueW.Length)];
            }
            else if (num > 850 && num <= 930)
            {//purple
                im = 2;
                prefabsImages[2].sprite = ws[currentCase].purpleW[UnityEngine.Random.Range(0, ws[currentCase].purpleW.Length)];
            }
            else if (num > 930 && num <= 980)
            {//pink
                im = 3;
                prefabsImages[3].sprite = ws[currentCase].pinkW[UnityEngine.Random.Range(0, ws[currentCase].pinkW.Length)];
            }
            else if (num > 980)
            {//red
                im = 4;
                prefabsImages[4].sprite = ws[currentCase].redW[UnityEngine.Random.Range(0, ws[currentCase].redW.Length)];
            }

            GameObject li = Instantiate(prefabs[im], new Vector2(0, 0), Quaternion.identity);
            li.transform.SetParent(sp.transform);
            // Scale is reset after reparenting because SetParent keeps the world scale, which
            // would change the tile's size under a scaled container.
            li.transform.localScale = new Vector2(1, 1);
            // The y suffix makes tile names unique, which the Index tracking in Update needs to
            // notice that a new tile is under the line.
            li.name = li.name + y.ToString();
        }
    }

    /// <summary>
    /// Basic case: points tiles credit 5, 10 or 20, and knife tiles add knife ids 2–11; unlisted
    /// names award nothing.
    /// </summary>
    void dropitem_id(string item_name)
    {
        switch (item_name)
        {
            #region BISKIY
            case "points5":
                Globals.receivePoints(5);
                break;
            case "points10":
                Globals.receivePoints(10);
                break;
            case "points20":
                Globals.receivePoints(20);
                break;
            #endregion
            #region KNIFES
            case "knife_whitecamo":
                inv_manager.AddItem(2);
                break;
            case "knife_spacedust":
                inv_manager.AddItem(3);
                break;
            case "knife_fashion":
                inv_manager.AddItem(4);
                break;
            case "knife_jade":
                inv_manager.AddItem(5);
                break;
            case "knife_chrome":
                inv_manager.AddItem(6);
                break;
            case "knife_danger":
                inv_manager.AddItem(7);
                break;
            case "knife_gold":
                inv_manager.AddItem(8);
                break;
            case "knife_sauce":
                inv_manager.AddItem(9);
                break;
            case "knife_rainbowtile":
                inv_manager.AddItem(10);
                break;
            case "knife_artifact":
                inv_manager.AddItem(11);
                break;
                #endregion
        }
    }
    /// <summary>
    /// Elite case: points 10, 35 or 50; knife_artifact gives id 11 as in the basic case, the others
    /// ids 12–20.
    /// </summary>
    void dropitem_idElite(string item_name)
    {
        switch (item_name)
        {
            #region BISKIY
            case "points10":
                Globals.receivePoints(10);
                break;
            case "points35":
                Globals.receivePoints(35);
                break;
            case "points50":
                Globals.receivePoints(50);
                break;
            #endregion
            #region KNIFES
            case "knife_artifact":
                inv_manager.AddItem(11);
                break;
            case "bayonet_default":
                inv_manager.AddItem(12);
                break;
            case "bayonet_frozen":
                inv_manager.AddItem(13);
                break;
            case "bayonet_hardened":
                inv_manager.AddItem(14);
                break;
            case "butterfly_default":
                inv_manager.AddItem(15);
                break;
            case "butterfly_fuchsia":
                inv_manager.AddItem(16);
                break;
            case "butterfly_crimson":
                inv_manager.AddItem(17);
                break;
            case "karambit_default":
                inv_manager.AddItem(18);
                break;
            case "karambit_venom":
                inv_manager.AddItem(19);
                break;
            case "karambit_extra":
                inv_manager.AddItem(20);
                break;
                #endregion
        }
    }
    /// <summary>
    /// Gloves case: points as in elite; glove tiles go through AddItemGloves with ids 2–11, not
    /// AddItem.
    /// </summary>
    void dropitem_idGloves(string item_name)
    {
        switch (item_name)
        {
            #region BISKIY
            case "points10":
                Globals.receivePoints(10);
                break;
            case "points35":
                Globals.receivePoints(35);
                break;
            case "points50":
                Globals.receivePoints(50);
                break;
            #endregion
            #region GLOVES
            case "gloves_rusty":
                inv_manager.AddItemGloves(2);
                break;
            case "gloves_latex":
                inv_manager.AddItemGloves(3);
                break;
            case "gloves_deepocean":
                inv_manager.AddItemGloves(4);
                break;
            case "gloves_leather":
                inv_manager.AddItemGloves(5);
                break;
            case "gloves_tiger":
                inv_manager.AddItemGloves(6);
                break;
            case "gloves_pinky":
                inv_manager.AddItemGloves(7);
                break;
            case "gloves_billyschoice":
                inv_manager.AddItemGloves(8);
                break;
            case "gloves_fireball":
                inv_manager.AddItemGloves(9);
                break;
            case "gloves_colorful":
                inv_manager.AddItemGloves(10);
                break;
            case "gloves_bandit":
                inv_manager.AddItemGloves(11);
                break;
                #endregion
        }
    }
    /// <summary>
    /// Firearms case: points as in elite; weapons go through AddItem with ids 21–30, after the
    /// elite knife ids.
    /// </summary>
    void dropitem_idFirearms(string item_name)
    {
        switch (item_name)
        {
            #region BISKIY
            case "points10":
                Globals.receivePoints(10);
                break;
            case "points35":
                Globals.receivePoints(35);
                break;
            case "points50":
                Globals.receivePoints(50);
                break;
            #endregion
            #region FIREARMS
            case "glock18_default":
                inv_manager.AddItem(21);
                break;
            case "glock18_silver":
                inv_manager.AddItem(22);
                break;
            case "usp_default":
                inv_manager.AddItem(23);
                break;
            case "usp_elite":
                inv_manager.AddItem(24);
                break;
            case "ak47_default":
                inv_manager.AddItem(25);
                break;
            case "ak47_mythic":
                inv_manager.AddItem(26);
                break;
            case "m4a1_default":
                inv_manager.AddItem(27);
                break;
            case "m4a1_bronze":
                inv_manager.AddItem(28);
                break;
            case "awp_default":
                inv_manager.AddItem(29);
                break;
            case "awp_mlg":
                inv_manager.AddItem(30);
                break;
                #endregion
        }
    }
}
