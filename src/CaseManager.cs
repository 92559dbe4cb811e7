/*
 * Mirrors the four case counts from Globals, shows them as text, and lets the open button work
 * only when the selected slot holds at least one case. Opening spends one case of the selected
 * kind and spawns an opening panel under parent_panel. The panel is given the inventory, shop and
 * drop references and the slot index. The counts are then refreshed, so the button state follows
 * the new totals.
 */
using UnityEngine;
using UnityEngine.UI;

public class CaseManager : MonoBehaviour {

public Toggle[] cases_slots;

public Text knivesCase_text;
public Text eliteknivesCase_text;
public Text glovesCase_text;
public Text eliteglovesCase_text;

/// <summary>
/// Index i matches toggle slot i and CasesI to CasesIV in order; only updateCase_count writes it.
/// </summary>
int[] cases_count= new int[4];

int lastSel_slot;

public Button openCase_btn;

public GameObject opencase_panel;
public GameObject parent_panel;

CaseScript caseOpen_manager;

public invManager inv_manager;
public Image finalDrop;
public GameObject dropPan;
public shopManager shop_manager;

// Use this for initialization
public void Start () {
updateCase_count();
}
void updateCase_count()
{
cases_count[0] = Globals.CasesI_count;
cases_count[1] = Globals.CasesII_count;
cases_count[2] = Globals.CasesIII_count;
cases_count[3] = Globals.CasesIV_count;

knivesCase_text.text = Globals.CasesI_count.ToString();
eliteknivesCase_text.text = Globals.CasesII_count.ToString();
glovesCase_text.text = Globals.CasesIII_count.ToString();
eliteglovesCase_text.text = Globals.CasesIV_count.ToString();

// Running the selection check again keeps the button in step with the new count; for example,
// spending the last case in slot 2 disables it.
selectSlot(lastSel_slot);
}

public void selectSlot(int curr)
{
lastSel_slot = curr;

if(cases_count[lastSel_slot] < 1)
{
openCase_btn.interactable = false;	
}
else
{
openCase_btn.interactable = true;
}
}

public void deselectSlot()
{
lastSel_slot = 0;
foreach (Toggle slot in cases_slots) {
slot.isOn = false;
}
cases_slots[lastSel_slot].isOn = true;	
}

public void openCase()
{
if(cases_count[lastSel_slot] > 0)
{
if(lastSel_slot == 0)
{
Globals.spendCasesI(1);
}
if(lastSel_slot == 1)
{
Globals.spendCasesII(1);
}
if(lastSel_slot == 2)
{
Globals.spendCasesIII(1);
}
if(lastSel_slot == 3)
{
Globals.spendCasesIV(1);
}

caseOpen_manager = Instantiate(opencase_panel, parent_panel.transform).GetComponent(typeof(CaseScript)) as CaseScript;
caseOpen_manager.inv_manager = inv_manager;
caseOpen_manager.currentCase = lastSel_slot;
caseOpen_manager.finalDrop = finalDrop;
caseOpen_manager.dropPan = dropPan;
caseOpen_manager.shop_manager = shop_manager;
caseOpen_manager = null;

updateCase_count();
}
}

}
