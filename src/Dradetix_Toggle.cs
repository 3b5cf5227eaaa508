/*
 * Shows exactly one of two objects, on or off. Start puts it in the off state.
 */
using UnityEngine;
public class Dradetix_Toggle : MonoBehaviour
{
	public GameObject onBtn;
	public GameObject offBtn;

	// Use this for initialization
	void Start ()
	{
		onBtn.SetActive (false);
		offBtn.SetActive (true);
	}
	
	public void SetOff ()
	{
		onBtn.SetActive (false);
		offBtn.SetActive (true);
	}
	
	public void SetOn ()
	{
		onBtn.SetActive (true);
		offBtn.SetActive (false);
	}
}
