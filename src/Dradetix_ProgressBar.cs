/*
 * Shows a value on a filled Image and a Text label; Start swaps progressImage for the Image on
 * this object.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class Dradetix_ProgressBar : MonoBehaviour {

	public Image progressImage;
	public Text progressText;

	public float Value
	{
		get
		{ 
			if(progressImage != null)
				return progressImage.fillAmount;

			return 0;
		}

		set
		{
			if (progressImage != null)
				progressImage.fillAmount = value;
			
			// The label takes the raw value while Image clamps fillAmount to 0–1: setting 50 shows
			// a full bar and "50"; progressText must be assigned.
			progressText.text = value.ToString();
		}
	}

	// Use this for initialization
	void Start () 
	{
		progressImage = gameObject.GetComponent<Image>();
	}

	public void UpdateProgress()
	{
		Hashtable update = new Hashtable(); 
		update.Add("from", 0.0f);
		update.Add("to", 100);
		update.Add("time", 5.0f);
		update.Add("onupdate", "TweenedSomeValue");
		update.Add("onComplete", "OnFullProgress");
		update.Add("onCompleteTarget", gameObject);
	}

	public void TweenedSomeValue(int val)
	{
		Value = val;
	}

	public void OnFullProgress()
	{
		Value = 0;
	}
}
