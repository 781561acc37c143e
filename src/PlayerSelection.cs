/*
 * Drives one fighter card. Each frame it highlights the card when fighterno equals
 * MatchManagerScript.fighterscount, and it shows the price or the select button based on an owned
 * flag stored under the GameObject's name.
 */
using UnityEngine;

public class PlayerSelection : MonoBehaviour
{
	public int fighterno;

	public GameObject Select;

	public GameObject Deselect;

	public GameObject cost;

	public GameObject playerselect;

	private void Start()
	{
		// Sets the wrestler1 ownership key on every start.
		PlayerPrefs.SetInt("wrestler1", 1);
	}

	private void Update()
	{
		if (fighterno == MatchManagerScript.fighterscount)
		{
			Select.SetActive(true);
			Deselect.SetActive(false);
		}
		else
		{
			Select.SetActive(false);
			Deselect.SetActive(true);
		}
		if (PlayerPrefs.GetInt(name) == 1)
		{
			cost.SetActive(false);
			playerselect.SetActive(true);
		}
		else
		{
			cost.SetActive(true);
			playerselect.SetActive(false);
		}
	}

	/// <summary>
	/// An owned fighter is selected and triggers playerdance. Otherwise the coins pay for it, which
	/// only marks it owned and does not select it.
	/// </summary>
	public void buyselect()
	{
		if (PlayerPrefs.GetInt(name) == 1)
		{
			PlayerPrefs.SetInt("selectedplayer", fighterno);
			MatchManagerScript.mms.playerdance();
		}
		else if (PlayerPrefs.GetInt("TotalCoins") > MatchManagerScript.mms.playercost[fighterno])
		{
			PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") - MatchManagerScript.mms.playercost[fighterno]);
			PlayerPrefs.SetInt(name, 1);
		}
		else
		{
			MatchManagerScript.mms.DonthaveCoins();
		}
	}
}
