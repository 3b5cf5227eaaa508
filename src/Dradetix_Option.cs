/*
 * Options panel: loads the Sound and SoundEffect flags from PlayerPrefs into their toggles and, on
 * Awake and each OnEnable, selects the toggle for the saved language. SetSound and SetSoundEffect
 * store 1 or 0 under the keys Dradetix_SoundManager reads.
 */
using UnityEngine;
using UnityEngine.UI;
using EVVONEX;
using UnityEngine.EventSystems;

//---------------------------------------------------------------------

public class Dradetix_Option : MonoBehaviour
{
	[Header("Audio Sources")]
	public Transform Sound;
	public Transform SoundEffect;

	public ToggleGroup _language;

	void Awake ()
	{

		// A missing key counts as on; any stored value above zero checks the toggle.
		int nSound = PlayerPrefs.HasKey("Sound") == true ? PlayerPrefs.GetInt("Sound") : 1;
		int nSoundEffect = PlayerPrefs.HasKey("SoundEffect") == true ? PlayerPrefs.GetInt("SoundEffect") : 1;
		Sound.GetComponent<Toggle>().isOn = nSound > 0;
		SoundEffect.GetComponent<Toggle>().isOn = nSoundEffect > 0;

		LanguageSet(BF_App.Instance.LoadLanguage());
	}

	void OnEnable()
	{
		LanguageSet(BF_App.Instance.LoadLanguage());
	}

	void LanguageSet(int lang)
	{
		// Children of Language_Tbtn need Toggles named by decimal index: saved 2 turns on child
		// "2" and turns off every other child.
		GameObject langObj = GameObject.Find("Language_Tbtn");

		Transform[] child = new Transform[langObj.transform.childCount];
		for(int i = 0; i < langObj.transform.childCount; ++i)
		{
			child [i] = langObj.transform.GetChild (i);
			Toggle togg = child [i].GetComponent<Toggle> ();
			if (togg.name == lang.ToString ())
			{
				togg.isOn = true;
			}
			else
			{
				togg.isOn = false;
			}
		}
	}

	public void SetSound(bool on)
	{
		PlayerPrefs.SetInt ("Sound", on ? 1 : 0);
	}

	public void SetSoundEffect(bool on)
	{
		PlayerPrefs.SetInt ("SoundEffect", on ? 1 : 0);
	}
}
