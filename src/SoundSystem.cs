using UnityEngine;

/// <summary>
/// Settings panel for music and sound. Each slider pair shows the control for switching to the
/// opposite state.
/// </summary>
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
			BGM.SetActive(value: true);
			MusicOnslider.SetActive(value: false);
			MusicOffSlider.SetActive(value: true);
		}
		else
		{
			BGM.SetActive(value: false);
			MusicOnslider.SetActive(value: true);
			MusicOffSlider.SetActive(value: false);
		}
		if (PlayerPrefs.GetInt("Sound") == 1)
		{
			AllSounds.SetActive(value: true);
			SoundOnSlider.SetActive(value: false);
			SoundoffSlider.SetActive(value: true);
		}
		else
		{
			AllSounds.SetActive(value: false);
			SoundOnSlider.SetActive(value: true);
			SoundoffSlider.SetActive(value: false);
		}
	}

	public void MusicOn()
	{
		MusicOnslider.SetActive(value: false);
		MusicOffSlider.SetActive(value: true);
		PlayerPrefs.SetInt("Music", 1);
		BGM.SetActive(value: true);
	}

	public void MusicOff()
	{
		MusicOnslider.SetActive(value: true);
		MusicOffSlider.SetActive(value: false);
		PlayerPrefs.SetInt("Music", 0);
		BGM.SetActive(value: false);
	}

	public void SoundOn()
	{
		SoundOnSlider.SetActive(value: false);
		SoundoffSlider.SetActive(value: true);
		PlayerPrefs.SetInt("Sound", 1);
		AllSounds.SetActive(value: true);
	}

	public void SoundOff()
	{
		SoundOnSlider.SetActive(value: true);
		SoundoffSlider.SetActive(value: false);
		PlayerPrefs.SetInt("Sound", 0);
		AllSounds.SetActive(value: false);
	}

	public void SoundClose()
	{
		// In the UI state the panel closes without touching Time.timeScale. During play, closing
		// resumes at 1.
		if (GetComponent<MatchManagerScript>().currentstate != MatchManagerScript.CurrentState.gameplay)
		{
			Soundsystem.SetActive(value: false);
			return;
		}
		Soundsystem.SetActive(value: false);
		Time.timeScale = 1f;
	}

	/// <summary>
	/// In the UI state the panel opens without pausing. During play it sets Time.timeScale to 0.
	/// </summary>
	public void settingson()
	{
		if (GetComponent<MatchManagerScript>().currentstate != MatchManagerScript.CurrentState.gameplay)
		{
			Soundsystem.SetActive(value: true);
			return;
		}
		Soundsystem.SetActive(value: true);
		Time.timeScale = 0f;
	}
}
