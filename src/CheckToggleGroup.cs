/*
 * At Start, hooks the BetterToggleGroup on the object named "Language_Tbtn" and saves each newly
 * selected toggle's name, parsed as an integer, as the language.
 */
using UnityEngine;
using EVVONEX;
using UnityEngine.UI;

public class CheckToggleGroup : MonoBehaviour {
    void Start () 
	{
		BetterToggleGroup _glassesGroup=GameObject.Find ("Language_Tbtn").GetComponent<BetterToggleGroup>();
		_glassesGroup.OnChange += new BetterToggleGroup.ChangedEventHandler(TglGroup_OnChange); 
	}
	
	private void TglGroup_OnChange( Toggle newActive )
	{
        // int.Parse throws unless the toggle's GameObject name is an integer string such as "3".
        BF_Singleton_MonoBehaviour<BF_App>.Instance.SaveLanguage(int.Parse(newActive.name));
    } // ends TglGroup_OnChange
} // ends CheckToggleGroup
