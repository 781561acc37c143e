/*
 * Shows the fighter saved under the selectedplayer preference. playerEnabled hides every model in
 * Players, activates the chosen one, gives this object's Animator the matching avatar and passes
 * CharacterMovement that fighter's dummyHandchair and dummyladder objects. Awake stores the latest
 * instance in the static ps, and playerDisabled hides all models.
 */
using UnityEngine;

public class PlayerSelected : MonoBehaviour
{
	/// <summary>
	/// Indexed by the selectedplayer value, and playeravatar uses the same index.
	/// </summary>
	public GameObject[] Players;

	public Avatar[] playeravatar;

	/// <summary>
	/// Holds two entries per fighter in dummyHandchair then dummyladder order, so fighter n uses
	/// items[2n] and items[2n+1]; for example fighter 3 gets items[6] and items[7].
	/// </summary>
	public GameObject[] items;

	public static PlayerSelected ps;

	private void Awake()
	{
		ps = this;
	}

	public void playerEnabled()
	{
		foreach (GameObject player in Players)
		{
			player.SetActive(false);
		}
		// The saved index must lie within Players and playeravatar. A missing key reads as 0.
		Players[PlayerPrefs.GetInt("selectedplayer")].SetActive(true);
		GetComponent<Animator>().avatar = playeravatar[PlayerPrefs.GetInt("selectedplayer")];
		// Only indexes 0 to 10 assign objects. A higher index leaves CharacterMovement's previous
		// dummyHandchair and dummyladder in place.
		if (PlayerPrefs.GetInt("selectedplayer") == 0)
		{
			GetComponent<CharacterMovement>().dummyHandchair = items[0];
			GetComponent<CharacterMovement>().dummyladder = items[1];
		}
		else if (PlayerPrefs.GetInt("selectedplayer") == 1)
		{
			GetComponent<CharacterMovement>().dummyHandchair = items[2];
			GetComponent<CharacterMovement>().dummyladder = items[3];
		}
		else if (PlayerPrefs.GetInt("selectedplayer") == 2)
		{
			GetComponent<CharacterMovement>().dummyHandchair = items[4];
			GetComponent<CharacterMovement>().dummyladder = items[5];
		}
		else if (PlayerPrefs.GetInt("selectedplayer") == 3)
		{
			GetComponent<CharacterMovement>().dummyHandchair = items[6];
			GetComponent<CharacterMovement>().dummyladder = items[7];
		}
		else if (PlayerPrefs.GetInt("selectedplayer") == 4)
		{
			GetComponent<CharacterMovement>().dummyHandchair = items[8];
			GetComponent<CharacterMovement>().dummyladder = items[9];
		}
		else if (PlayerPrefs.GetInt("selectedplayer") == 5)
		{
			GetComponent<CharacterMovement>().dummyHandchair = items[10];
			GetComponent<CharacterMovement>().dummyladder = items[11];
		}
		else if (PlayerPrefs.GetInt("selectedplayer") == 6)
		{
			GetComponent<CharacterMovement>().dummyHandchair = items[12];
			GetComponent<CharacterMovement>().dummyladder = items[13];
		}
		else if (PlayerPrefs.GetInt("selectedplayer") == 7)
		{
			GetComponent<CharacterMovement>().dummyHandchair = items[14];
			GetComponent<CharacterMovement>().dummyladder = items[15];
		}
		else if (PlayerPrefs.GetInt("selectedplayer") == 8)
		{
			GetComponent<CharacterMovement>().dummyHandchair = items[16];
			GetComponent<CharacterMovement>().dummyladder = items[17];
		}
		else if (PlayerPrefs.GetInt("selectedplayer") == 9)
		{
			GetComponent<CharacterMovement>().dummyHandchair = items[18];
			GetComponent<CharacterMovement>().dummyladder = items[19];
		}
		else if (PlayerPrefs.GetInt("selectedplayer") == 10)
		{
			GetComponent<CharacterMovement>().dummyHandchair = items[20];
			GetComponent<CharacterMovement>().dummyladder = items[21];
		}
	}

	public void playerDisabled()
	{
		foreach (GameObject player in Players)
		{
			player.SetActive(false);
		}
	}
}
