/*
 * Debug keys polled every frame: F1 advances the saved language setting by one, and Alpha1 writes
 * a debug log line.
 */
using UnityEngine;
using EVVONEX;

public class BF_CheatKey : BF_Singleton_MonoBehaviour<BF_CheatKey>
{
	// Use this for initialization
	void Start ()
	{
	}
	
    public void Init()
    {
    
    }

	// Update is called once per frame
	void Update ()
	{
        if (Input.GetKeyDown(KeyCode.F1))
        {
            int curLanguage = BF_App.Instance.LoadLanguage();
            curLanguage++;
            // Reaching the num sentinel wraps back to ko, so repeated presses cycle through every
            // language value.
            if (curLanguage == (int)c_langauge_type.num)
                curLanguage = (int)c_langauge_type.ko;

            BF_App.Instance.SaveLanguage(curLanguage);
        }

        if (Input.GetKeyDown(KeyCode.Alpha1))
        {
            BF_App.DebugLog("[BF_CheatKey] Update KeyCode.Alpha1");
        }
	}
}
