/*
 * Sells cases for points and shows the balance as "<points> BP". Each buy method checks the
 * balance against a fixed price. On success it spends the points, grants that many cases of one
 * kind and shows the success panel; otherwise it shows the not-enough panel. Every path then calls
 * Start to redraw the balance. The addCash methods grant points with no check. Start is public and
 * is also called by the roulette wheel after a prize.
 */
using UnityEngine;

public class shopManager : MonoBehaviour
{

	public UnityEngine.UI.Text bpoints_text;

	public GameObject success_panel;
	public GameObject notenough_panel;
	
	/// <summary>
	/// The label is drawn here and again in Start, which the buy methods call again after changing
	/// the balance.
	/// </summary>
	void Awake ()
	{
		bpoints_text.text = Globals.points + " BP";
	}

	public void Start()
	{
		bpoints_text.text = Globals.points + " BP";
    }

    public void syncMoneyCount()
    {
        bpoints_text.text = Globals.points + " BP";
    }

    public void buyKnifeCases_1()
	{
		// The check uses >=, so an exact balance is enough; with 100 points this buys one case and
		// leaves 0.
		if (Globals.points >= 100)
		{
			Globals.spendPoints(100);
			Globals.receiveCasesI(1);
			success_panel.SetActive(true);
		}else{
			notenough_panel.SetActive(true);
		}
		Start();
	}

	public void buyKnifeCases_5()
	{
		// Bundles cost less than the single price times the count: five knife cases cost 450
		// rather than 500, ten cost 850 and twenty-five cost 2000.
		if (Globals.points >= 450)
		{
			Globals.spendPoints(450);
			Globals.receiveCasesI(5);
			success_panel.SetActive(true);
		}else{
			notenough_panel.SetActive(true);
		}
		Start();
	}

	public void buyKnifeCases_10()
	{
		if (Globals.points >= 850)
		{
			Globals.spendPoints(850);
			Globals.receiveCasesI(10);
			success_panel.SetActive(true);
		}else{
			notenough_panel.SetActive(true);
		}
		Start();
	}

	public void buyKnifeCases_25()
	{
		if (Globals.points >= 2000)
		{
			Globals.spendPoints(2000);
			Globals.receiveCasesI(25);
			success_panel.SetActive(true);
		}else{
			notenough_panel.SetActive(true);
		}
		Start();
	}

	/// <summary>
	/// Glove cases go to receiveCasesIII at 200 each, with the same bundle pattern: 900, 1700 and
	/// 4000.
	/// </summary>
	public void buyGloveCases_1()
	{
		if (Globals.points >= 200)
		{
			Globals.spendPoints(200);
			Globals.receiveCasesIII(1);
			success_panel.SetActive(true);
		}else{
			notenough_panel.SetActive(true);
		}
		Start();
	}

	public void buyGloveCases_5()
	{
		if (Globals.points >= 900)
		{
			Globals.spendPoints(900);
			Globals.receiveCasesIII(5);
			success_panel.SetActive(true);
		}else{
			notenough_panel.SetActive(true);
		}
		Start();
	}

	public void buyGloveCases_10()
	{
		if (Globals.points >= 1700)
		{
			Globals.spendPoints(1700);
			Globals.receiveCasesIII(10);
			success_panel.SetActive(true);
		}else{
			notenough_panel.SetActive(true);
		}
		Start();
	}

	public void buyGloveCases_25()
	{
		if (Globals.points >= 4000)
		{
			Globals.spendPoints(4000);
			Globals.receiveCasesIII(25);
			success_panel.SetActive(true);
		}else{
			notenough_panel.SetActive(true);
		}
		Start();
	}

	/// <summary>
	/// Elite cases go to receiveCasesII at 300 each.
	/// </summary>
	public void buyEliteCases_1()
	{
		if (Globals.points >= 300)
		{
			Globals.spendPoints(300);
			Globals.receiveCasesII(1);
			success_panel.SetActive(true);
		}else{
			notenough_panel.SetActive(true);
		}
		Start();
	}

	public void buyEliteCases_5()
	{
		if (Globals.points >= 1350)
		{
			Globals.spendPoints(1350);
			Globals.receiveCasesII(5);
			success_panel.SetActive(true);
		}else{
			notenough_panel.SetActive(true);
		}
		Start();
	}

	public void buyEliteCases_10()
	{
		if (Globals.points >= 2550)
		{
			Globals.spendPoints(2550);
			Globals.receiveCasesII(10);
			success_panel.SetActive(true);
		}else{
			notenough_panel.SetActive(true);
		}
		Start();
	}

	public void buyEliteCases_25()
	{
		if (Globals.points >= 6000)
		{
			Globals.spendPoints(6000);
			Globals.receiveCasesII(25);
			success_panel.SetActive(true);
		}else{
			notenough_panel.SetActive(true);
		}
		Start();
	}

	/// <summary>
	/// Firearms cases go to receiveCasesIV at 500 each.
	/// </summary>
	public void buyFirearmsCases_1()
	{
		if (Globals.points >= 500)
		{
			Globals.spendPoints(500);
			Globals.receiveCasesIV(1);
			success_panel.SetActive(true);
		}else{
			notenough_panel.SetActive(true);
		}
		Start();
	}

	public void buyFirearmsCases_5()
	{
		if (Globals.points >= 2250)
		{
			Globals.spendPoints(2250);
			Globals.receiveCasesIV(5);
			success_panel.SetActive(true);
		}else{
			notenough_panel.SetActive(true);
		}
		Start();
	}

	public void buyFirearmsCases_10()
	{
		if (Globals.points >= 4250)
		{
			Globals.spendPoints(4250);
			Globals.receiveCasesIV(10);
			success_panel.SetActive(true);
		}else{
			notenough_panel.SetActive(true);
		}
		Start();
	}

	public void buyFirearmsCases_25()
	{
		if (Globals.points >= 10000)
		{
			Globals.spendPoints(10000);
			Globals.receiveCasesIV(25);
			success_panel.SetActive(true);
		}else{
			notenough_panel.SetActive(true);
		}
		Start();
	}


	/// <summary>
	/// These add points with no price or check and then redraw the balance.
	/// </summary>
	public void addCash_1000()
	{
		Globals.receivePoints(1000);
		Start();
	}
	public void addCash_5000()
	{
		Globals.receivePoints(5000);
		Start();
	}
	public void addCash_10000()
	{
		Globals.receivePoints(10000);
		Start();
	}
	public void addCash_25000()
	{
		Globals.receivePoints(25000);
		Start();
	}
}
