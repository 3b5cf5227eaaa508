/*
 * Central sound player reached through the static instance set in Awake. Start enables or disables
 * the music and effect AudioSources from the Sound and SoundEffect PlayerPrefs flags, which are
 * read only then, and each Snd method fires its clip once on the effect source.
 */
using UnityEngine;

//---------------------------------------------------------------------
// 사운드 매니저
//---------------------------------------------------------------------

public class Dradetix_SoundManager : MonoBehaviour
{
	[Header("Audio Sources")]
	public AudioSource _BGM;
	public AudioSource _SoundEffect;

	[Header("Audio Clip")]
	public AudioClip _clickAudioClip;
	public AudioClip _menuClickAudioClip;
	public AudioClip _attackNormalAudioClip;
	public AudioClip _attackDualAudioClip;
	public AudioClip _attackAtOnceAudioClip;
	public AudioClip _pickupAudioClip;

	public static Dradetix_SoundManager instance;

	void Awake()
	{
		instance = this;
	}
	void Start()
	{
		if (_BGM != null)
		{
			int bSound = PlayerPrefs.HasKey("Sound") == true ? PlayerPrefs.GetInt("Sound") : 1;
			// A missing key means on; disabling the AudioSource component is what mutes it.
			_BGM.enabled = bSound > 0 ? true : false;
		}

		if (_SoundEffect != null)
		{
			int bSound = PlayerPrefs.HasKey("SoundEffect") == true ? PlayerPrefs.GetInt("SoundEffect") : 1;
			_SoundEffect.enabled = bSound > 0 ? true : false;
		}
	}

	public void ClickSnd()
	{
		// PlayOneShot lets clips overlap on the single effect source; _SoundEffect must be
		// assigned.
		_SoundEffect.PlayOneShot(_clickAudioClip);
	}

	public void AttackNormalSnd()
	{
		_SoundEffect.PlayOneShot(_attackNormalAudioClip);
	}

	public void AttackDualSnd()
	{
		_SoundEffect.PlayOneShot(_attackDualAudioClip);
	}

	public void AttackAtOnceSnd()
	{
		_SoundEffect.PlayOneShot(_attackAtOnceAudioClip);
	}

	public void ClickMenuSnd()
	{
		_SoundEffect.PlayOneShot(_menuClickAudioClip);
	}

	public void ClickItemSnd()
	{
		_SoundEffect.PlayOneShot(_pickupAudioClip);
	}
}
