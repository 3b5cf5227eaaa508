/*
 * Pressing Escape hides this object and disables the component so Update stops polling.
 */
using UnityEngine;

//---------------------------------------------------------------------

public class Dradetix_QuitWndManager : MonoBehaviour {

	void Start()
	{
	}

	void Update()
	{
		if (Input.GetKeyDown (KeyCode.Escape))
		{
			transform.gameObject.SetActive (false);
			enabled = false;
		}
	}
}
