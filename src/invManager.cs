/*
 * Keeps the knife and glove inventories in PlayerPrefs as ID arrays, where 0 marks an empty slot
 * and ID n is shown with sprite n-1. Each inventory also stores an item count and the equipped ID
 * and slot. Each refresh reloads all of this from PlayerPrefs, pads 25-entry arrays to 50 entries,
 * and rebuilds the toggles, images and equipped check marks. Selecting a slot decides which of the
 * equip and sell buttons can be used. Equip, sell and add write PlayerPrefs and then refresh.
 * Knives and gloves run parallel code under separate keys.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class invManager : MonoBehaviour {

public int[] knives_slotsID;
public int[] gloves_slotsID;

public GameObject[] knives_checks;
public GameObject[] gloves_checks;

public Toggle[] knives_slots;
public Toggle[] gloves_slots;

public Image[] knives_images;
public Image[] gloves_images;

public Sprite[] knives_image;
public Sprite[] gloves_image;

/// <summary>
/// The equipped item is identified by both its ID and its slot index, so the same ID in two slots
/// is told apart.
/// </summary>
public int curr_invID;
public int curr_invSlot;
public int lastSel_slot;

public int curr_invIDGloves;
public int curr_invSlotGloves;
public int lastSel_slotGloves;

public int invKnives_count;
public int invGloves_count;
public Button equipitem_btn;
public Button sellitem_btn;
public Button equipitem_btnGloves;
public Button sellitem_btnGloves;

// Use this for initialization
public void Start () {
updateInv();
updateInvGloves();
}

void updateInv()
{
curr_invID = PlayerPrefs.GetInt("curr_invID");
curr_invSlot = PlayerPrefs.GetInt("curr_invSlot");

invKnives_count = PlayerPrefs.GetInt("invKnives_count");

knives_slotsID = PlayerPrefsX.GetIntArray("knives_slotsID");
// An array of exactly 25 entries gets 25 zeros appended at indices 25 to 49, making 50 slots. It
// is saved back, so this padding runs once per stored array.
if(knives_slotsID.Length == 25)
{
List<int> knives_slotsID_temp = new List<int>(knives_slotsID);
knives_slotsID_temp.Insert(25, 0);
knives_slotsID_temp.Insert(26, 0);
knives_slotsID_temp.Insert(27, 0);
knives_slotsID_temp.Insert(28, 0);
knives_slotsID_temp.Insert(29, 0);
knives_slotsID_temp.Insert(30, 0);
knives_slotsID_temp.Insert(31, 0);
knives_slotsID_temp.Insert(32, 0);
knives_slotsID_temp.Insert(33, 0);
knives_slotsID_temp.Insert(34, 0);
knives_slotsID_temp.Insert(35, 0);
knives_slotsID_temp.Insert(36, 0);
knives_slotsID_temp.Insert(37, 0);
knives_slotsID_temp.Insert(38, 0);
knives_slotsID_temp.Insert(39, 0);
knives_slotsID_temp.Insert(40, 0);
knives_slotsID_temp.Insert(41, 0);
knives_slotsID_temp.Insert(42, 0);
knives_slotsID_temp.Insert(43, 0);
knives_slotsID_temp.Insert(44, 0);
knives_slotsID_temp.Insert(45, 0);
knives_slotsID_temp.Insert(46, 0);
knives_slotsID_temp.Insert(47, 0);
knives_slotsID_temp.Insert(48, 0);
knives_slotsID_temp.Insert(49, 0);

knives_slotsID = knives_slotsID_temp.ToArray();
PlayerPrefsX.SetIntArray("knives_slotsID", knives_slotsID);

PlayerPrefs.Save();
}

// The loop is bounded by the toggle count, so the ID array must hold at least that many entries.
for (int i = 0; i < knives_slots.Length; i++)
{
knives_checks[i].SetActive(false);
if(knives_slotsID[i] != 0)
{
knives_slots[i].gameObject.SetActive(true);
knives_images[i].gameObject.SetActive(true);
// IDs are 1-based: ID 3 shows knives_image[2].
knives_images[i].sprite = knives_image[knives_slotsID[i]-1];

// The check mark appears only where both the ID and the slot match the equipped pair.
if(knives_slotsID[i] == curr_invID && i == curr_invSlot)
{
knives_checks[i].SetActive(true);
}

}
else
{
knives_slots[i].gameObject.SetActive(false);
knives_images[i].gameObject.SetActive(false);
knives_images[i].sprite = null;
}
}

// The refresh ends with nothing selected and both buttons disabled.
deselectSlot();
}
void updateInvGloves()
{
curr_invIDGloves = PlayerPrefs.GetInt("curr_invIDGloves");
curr_invSlotGloves = PlayerPrefs.GetInt("curr_invSlotGloves");

invGloves_count = PlayerPrefs.GetInt("invGloves_count");

gloves_slotsID = PlayerPrefsX.GetIntArray("gloves_slotsID");
// Same padding as for knives, applied to the glove key.
if(gloves_slotsID.Length == 25)
{
List<int> gloves_slotsID_temp = new List<int>(gloves_slotsID);
gloves_slotsID_temp.Insert(25, 0);
gloves_slotsID_temp.Insert(26, 0);
gloves_slotsID_temp.Insert(27, 0);
gloves_slotsID_temp.Insert(28, 0);
gloves_slotsID_temp.Insert(29, 0);
gloves_slotsID_temp.Insert(30, 0);
gloves_slotsID_temp.Insert(31, 0);
gloves_slotsID_temp.Insert(32, 0);
gloves_slotsID_temp.Insert(33, 0);
gloves_slotsID_temp.Insert(34, 0);
gloves_slotsID_temp.Insert(35, 0);
gloves_slotsID_temp.Insert(36, 0);
gloves_slotsID_temp.Insert(37, 0);
gloves_slotsID_temp.Insert(38, 0);
gloves_slotsID_temp.Insert(39, 0);
gloves_slotsID_temp.Insert(40, 0);
gloves_slotsID_temp.Insert(41, 0);
gloves_slotsID_temp.Insert(42, 0);
gloves_slotsID_temp.Insert(43, 0);
gloves_slotsID_temp.Insert(44, 0);
gloves_slotsID_temp.Insert(45, 0);
gloves_slotsID_temp.Insert(46, 0);
gloves_slotsID_temp.Insert(47, 0);
gloves_slotsID_temp.Insert(48, 0);
gloves_slotsID_temp.Insert(49, 0);

gloves_slotsID = gloves_slotsID_temp.ToArray();
PlayerPrefsX.SetIntArray("gloves_slotsID", gloves_slotsID);

PlayerPrefs.Save();
}

for (int i = 0; i < gloves_slots.Length; i++)
{
gloves_checks[i].SetActive(false);
if(gloves_slotsID[i] != 0)
{
gloves_slots[i].gameObject.SetActive(true);
gloves_images[i].gameObject.SetActive(true);
gloves_images[i].sprite = gloves_image[gloves_slotsID[i]-1];

if(gloves_slotsID[i] == curr_invIDGloves && i == curr_invSlotGloves)
{
gloves_checks[i].SetActive(true);
}

}
else
{
gloves_slots[i].gameObject.SetActive(false);
gloves_images[i].gameObject.SetActive(false);
gloves_images[i].sprite = null;
}
}

deselectSlotGloves();
}

public void deselectSlot()
{
lastSel_slot = 0;
foreach (Toggle slot in knives_slots) {
slot.isOn = false;
}

equipitem_btn.interactable = false;
sellitem_btn.interactable = false;
}
public void deselectSlotGloves()
{
lastSel_slotGloves = 0;
foreach (Toggle slot in gloves_slots) {
slot.isOn = false;
}

equipitem_btnGloves.interactable = false;
sellitem_btnGloves.interactable = false;
}
public void selectSlot_knives(int curr)
{
lastSel_slot = curr;
// Selecting the equipped slot disables both buttons. Slot 0 can be equipped but is never offered
// for sale; for example, selecting slot 0 holding ID 5 while slot 2 is equipped enables only
// equip.
if(curr_invID == knives_slotsID[lastSel_slot] && curr_invSlot == lastSel_slot)
{
equipitem_btn.interactable = false;
sellitem_btn.interactable = false;
// curr slot
}
else
{
equipitem_btn.interactable = true;
if(lastSel_slot != 0)
{
sellitem_btn.interactable = true;
}
else
{
sellitem_btn.interactable = false;
}
}
}

public void selectSlot_gloves(int curr)
{
lastSel_slotGloves = curr;
if(curr_invIDGloves == gloves_slotsID[lastSel_slotGloves] && curr_invSlotGloves == lastSel_slotGloves)
{
equipitem_btnGloves.interactable = false;
sellitem_btnGloves.interactable = false;
// curr slot
}
else
{
equipitem_btnGloves.interactable = true;
if(lastSel_slotGloves != 0)
{
sellitem_btnGloves.interactable = true;
}
else
{
sellitem_btnGloves.interactable = false;
}
}
}

public void EquipItem()
{
curr_invID = knives_slotsID[lastSel_slot];
curr_invSlot = lastSel_slot;

PlayerPrefs.SetInt("curr_invID", curr_invID); 
PlayerPrefs.SetInt("curr_invSlot", curr_invSlot); 
PlayerPrefs.Save();

// Running the selection again after storing the new pair disables both buttons for this slot, and
// then the refresh clears the selection.
selectSlot_knives(lastSel_slot);
updateInv();
}
public void EquipItemGloves()
{
curr_invIDGloves = gloves_slotsID[lastSel_slotGloves];
curr_invSlotGloves = lastSel_slotGloves;

PlayerPrefs.SetInt("curr_invIDGloves", curr_invIDGloves); 
PlayerPrefs.SetInt("curr_invSlotGloves", curr_invSlotGloves); 
PlayerPrefs.Save();

selectSlot_gloves(lastSel_slotGloves);
updateInvGloves();
}
public void SellItem()
{
// Selling removes the entry and appends a 0, which shifts later items up one slot. The array keeps
// its length and the filled slots stay contiguous from 0.
List<int> temp = new List<int>(knives_slotsID);
temp.RemoveAt(lastSel_slot);
temp.Add(0);
knives_slotsID = temp.ToArray();

invKnives_count--;

// The equipped slot index follows the shift: with slot 4 equipped, selling slot 1 moves it to 3.
// Selling a slot above it leaves the index as it is.
if(curr_invSlot > lastSel_slot)
{
curr_invSlot--;
PlayerPrefs.SetInt("curr_invSlot", curr_invSlot);
}

// A knife sells for 150 points; a glove sells for 300 in SellItemGloves.
Globals.receivePoints(150);

PlayerPrefs.SetInt("invKnives_count", invKnives_count); 
PlayerPrefsX.SetIntArray("knives_slotsID", knives_slotsID);
PlayerPrefs.Save();

updateInv();
}
public void SellItemGloves()
{
List<int> temp = new List<int>(gloves_slotsID);
temp.RemoveAt(lastSel_slotGloves);
temp.Add(0);
gloves_slotsID = temp.ToArray();

invGloves_count--;

// Same equipped-slot shift as for knives; for example, with slot 2 equipped, selling slot 0 makes
// it 1.
if(curr_invSlotGloves > lastSel_slotGloves)
{
curr_invSlotGloves--;
PlayerPrefs.SetInt("curr_invSlotGloves", curr_invSlotGloves);
}

Globals.receivePoints(300);

PlayerPrefs.SetInt("invGloves_count", invGloves_count); 
PlayerPrefsX.SetIntArray("gloves_slotsID", gloves_slotsID);
PlayerPrefs.Save();

updateInvGloves();
}

public void AddItem(int itemID)
{
// A new item goes into slot invKnives_count, which relies on the filled slots being contiguous
// from 0. The count is capped at 50.
if(invKnives_count+1 <= 50)
{
knives_slotsID[invKnives_count] = itemID;
invKnives_count++;

PlayerPrefs.SetInt("invKnives_count", invKnives_count); 
PlayerPrefsX.SetIntArray("knives_slotsID", knives_slotsID);
PlayerPrefs.Save();

updateInv();
}
}
public void AddItemGloves(int itemID)
{
// Same cap of 50 as for knives; the new glove goes into slot invGloves_count.
if(invGloves_count+1 <= 50)
{
gloves_slotsID[invGloves_count] = itemID;
invGloves_count++;

PlayerPrefs.SetInt("invGloves_count", invGloves_count); 
PlayerPrefsX.SetIntArray("gloves_slotsID", gloves_slotsID);
PlayerPrefs.Save();

updateInvGloves();
}
}
}
