/*
 * Holds static game state: mode flags, nickname, and persisted points and case counts. Start must
 * run before balances are read: it seeds missing PlayerPrefs keys, then loads points and the four
 * case counts into the statics. The seeds are nickname, points, one of each case, and 50-slot
 * knife and glove arrays with id 1 in slot 0. Each receive/spend method changes a static, writes
 * it under its key and saves at once.
 */
using UnityEngine;

public class Globals : MonoBehaviour{
    public static bool haveInternet = true;
    /// <summary>
    /// NoAdsHandler.Start overwrites this from the stored subscription time.
    /// </summary>
    public static bool noAds=true; 
    public static bool loggedIn;

    public static int adCount;

    public static int BS;
    public static string LastLevel;
    public static bool ShowKnife;

    public static float Time;
    public static bool Dead; 
    public static bool Finish;

    /// <summary>
    /// Start seeds a "player" entry in PlayerPrefs but does not load it into this field.
    /// </summary>
    public static string nickname="playa";
    public static int points;

    public static int CasesI_count;
    public static int CasesII_count;
    public static int CasesIII_count;
    public static int CasesIV_count;

    public static bool isOffline=false;
    public static bool isSpeedrun=false;
    public static bool isMP_Shadows = false;
    public static bool isMP_SpectatorHost = false;
    public static bool isMP_SpectatorView = false;
    public static string MP_SpectatorViewRoom = string.Empty;
    public static string MP_SpectatorViewMap = string.Empty;

    public static int status_last;

    /// <summary>
    /// Removes only the nickname, points and case keys; the inventory keys and the statics are
    /// untouched, and the next Start re-seeds the removed keys.
    /// </summary>
    public static void resetInfo(){
        PlayerPrefs.DeleteKey ("nickname");
		PlayerPrefs.DeleteKey ("bpoints");
		PlayerPrefs.DeleteKey ("CasesI_count");
		PlayerPrefs.DeleteKey ("CasesII_count");
		PlayerPrefs.DeleteKey ("CasesIII_count");
		PlayerPrefs.DeleteKey ("CasesIV_count");
	}
	public static void Start(){
		// Only missing keys are written, so existing progress survives repeated calls.
		if (!PlayerPrefs.HasKey("nickname")){
			PlayerPrefs.SetString ("nickname", "player");
		}
		if (!PlayerPrefs.HasKey("bpoints")){
			PlayerPrefs.SetInt ("bpoints", 1867725562);
		}

        #region CASES
        if (!PlayerPrefs.HasKey("CasesI_count")){
            PlayerPrefs.SetInt("CasesI_count", 1);
        }
        if (!PlayerPrefs.HasKey("CasesII_count")){
            PlayerPrefs.SetInt("CasesII_count", 1);
        }
        if (!PlayerPrefs.HasKey("CasesIII_count")){
            PlayerPrefs.SetInt("CasesIII_count", 1);
        }
        if (!PlayerPrefs.HasKey("CasesIV_count")){
            PlayerPrefs.SetInt("CasesIV_count", 1);
        }
        #endregion

        #region INVENTORY
        // A new install holds the default knife and gloves (id 1) in slot 0, equipped.
        int[] default_slots = new int[50];
        default_slots[0] = 1;
        if (!PlayerPrefs.HasKey("knives_slotsID")){
            PlayerPrefsX.SetIntArray("knives_slotsID", default_slots);
        }
        if (!PlayerPrefs.HasKey("gloves_slotsID")){
            PlayerPrefsX.SetIntArray("gloves_slotsID", default_slots);
        }
        if (!PlayerPrefs.HasKey("invKnives_count")){
            PlayerPrefs.SetInt("invKnives_count", 1);
        }
        if (!PlayerPrefs.HasKey("invGloves_count")){
            PlayerPrefs.SetInt("invGloves_count", 1);
        }
        if (!PlayerPrefs.HasKey("curr_invID")){
            PlayerPrefs.SetInt("curr_invID", 1);
        }
        if (!PlayerPrefs.HasKey("curr_invIDGloves")){
            PlayerPrefs.SetInt("curr_invIDGloves", 1);
        }
        #endregion

        // Read after seeding, so a fresh install gets the seeded value rather than GetInt's
        // default of 0.
        points = PlayerPrefs.GetInt ("bpoints");

        CasesI_count = PlayerPrefs.GetInt("CasesI_count");
        CasesII_count = PlayerPrefs.GetInt("CasesII_count");
        CasesIII_count = PlayerPrefs.GetInt("CasesIII_count");
        CasesIV_count = PlayerPrefs.GetInt("CasesIV_count");

        PlayerPrefs.Save();
    }
	public static void receivePoints(int summ){
		points += summ;
		PlayerPrefs.SetInt ("bpoints", points);
		PlayerPrefs.Save();
	}
	public static void spendPoints(int summ){
		// No lower bound is applied: a balance of 10 less 25 is stored as -15.
		points -= summ; 
		PlayerPrefs.SetInt ("bpoints", points);
		PlayerPrefs.Save();
	}

    #region CasesIController
    /// <summary>
    /// All four case counters follow one pattern: change the static, store it under the key Start
    /// seeds, save at once.
    /// </summary>
    public static void receiveCasesI(int quant)
    {
        CasesI_count += quant;
        PlayerPrefs.SetInt("CasesI_count", CasesI_count);
        PlayerPrefs.Save();
    }
    public static void spendCasesI(int quant)
    {
        CasesI_count -= quant;
        PlayerPrefs.SetInt("CasesI_count", CasesI_count);
        PlayerPrefs.Save();
    }
    #endregion
    #region CasesIIController
    public static void receiveCasesII(int quant)
    {
        CasesII_count += quant;
        PlayerPrefs.SetInt("CasesII_count", CasesII_count);
        PlayerPrefs.Save();
    }
    public static void spendCasesII(int quant)
    {
        CasesII_count -= quant;
        PlayerPrefs.SetInt("CasesII_count", CasesII_count);
        PlayerPrefs.Save();
    }
    #endregion
    #region CasesIIIController
    public static void receiveCasesIII(int quant)
    {
        CasesIII_count += quant;
        PlayerPrefs.SetInt("CasesIII_count", CasesIII_count);
        PlayerPrefs.Save();
    }
    public static void spendCasesIII(int quant)
    {
        CasesIII_count -= quant;
        PlayerPrefs.SetInt("CasesIII_count", CasesIII_count);
        PlayerPrefs.Save();
    }
    #endregion
    #region CasesIVController
    public static void receiveCasesIV(int quant)
    {
        CasesIV_count += quant;
        PlayerPrefs.SetInt("CasesIV_count", CasesIV_count);
        PlayerPrefs.Save();
    }
    public static void spendCasesIV(int quant)
    {
        CasesIV_count -= quant;
        PlayerPrefs.SetInt("CasesIV_count", CasesIV_count);
        PlayerPrefs.Save();
    }
    #endregion
}
