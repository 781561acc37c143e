/*
 * Keeps the music and sound effect toggles in PlayerPrefs and mirrors them in the scene. Each
 * setting turns its BGM or AllSounds object on or off and shows the opposite button, so the on
 * button is visible only while the setting is off. settingson and SoundClose open and close the
 * panel, and during gameplay they also pause and resume time.
 */
using UnityEngine;

public class SoundSystem : MonoBehaviour
{
	public GameObject Soundsystem;

	public GameObject MusicOnslider;

	public GameObject MusicOffSlider;

	public GameObject SoundOnSlider;

	public GameObject SoundoffSlider;

	public GameObject BGM;

	public GameObject AllSounds;

	private void Awake()
	{
		// Awake sets both to on when nothing was saved yet, before Start reads them, so an earlier
		// off choice carries over.
		PlayerPrefs.SetInt("Music", PlayerPrefs.GetInt("Music", 1));
		PlayerPrefs.SetInt("Sound", PlayerPrefs.GetInt("Sound", 1));
	}

	private void Start()
	{
		if (PlayerPrefs.GetInt("Music") == 1)
		{
			BGM.SetActive(true);
			MusicOnslider.SetActive(false);
			MusicOffSlider.SetActive(true);
		}
		else
		{
			BGM.SetActive(false);
			MusicOnslider.SetActive(true);
			MusicOffSlider.SetActive(false);
		}
		if (PlayerPrefs.GetInt("Sound") == 1)
		{
			AllSounds.SetActive(true);
			SoundOnSlider.SetActive(false);
			SoundoffSlider.SetActive(true);
		}
		else
		{
			AllSounds.SetActive(false);
			SoundOnSlider.SetActive(true);
			SoundoffSlider.SetActive(false);
		}
	}

	/// <summary>
	/// Each button handler saves its choice at once, so Start on a later load restores it.
	/// </summary>
	public void MusicOn()
	{
		MusicOnslider.SetActive(false);
		MusicOffSlider.SetActive(true);
		PlayerPrefs.SetInt("Music", 1);
		BGM.SetActive(true);
	}

	public void MusicOff()
	{
		MusicOnslider.SetActive(true);
		MusicOffSlider.SetActive(false);
		PlayerPrefs.SetInt("Music", 0);
		BGM.SetActive(false);
	}

	public void SoundOn()
	{
		SoundOnSlider.SetActive(false);
		SoundoffSlider.SetActive(true);
		PlayerPrefs.SetInt("Sound", 1);
		AllSounds.SetActive(true);
	}

	public void SoundOff()
	{
		SoundOnSlider.SetActive(true);
		SoundoffSlider.SetActive(false);
		PlayerPrefs.SetInt("Sound", 0);
		AllSounds.SetActive(false);
	}

	public void SoundClose()
	{
		// Outside gameplay the panel only hides. In gameplay, closing also sets timeScale back to
		// 1, undoing the pause that settingson applied.
		if (GetComponent<MatchManagerScript>().currentstate != MatchManagerScript.CurrentState.gameplay)
		{
			Soundsystem.SetActive(false);
			return;
		}
		Soundsystem.SetActive(false);
		Time.timeScale = 1f;
	}

	public void settingson()
	{
		if (GetComponent<MatchManagerScript>().currentstate != MatchManagerScript.CurrentState.gameplay)
		{
			Soundsystem.SetActive(true);
			return;
		}
		Soundsystem.SetActive(true);
		// Freezes time-scaled updates while the panel is open during gameplay.
		Time.timeScale = 0f;
	}
}
