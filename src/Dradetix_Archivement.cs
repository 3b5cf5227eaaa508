/*
 * Holds the inspector-assigned UI parts of one achievement entry: icon, title, description and a
 * progress fill image.
 */
using UnityEngine;
using UnityEngine.UI;
using EVVONEX;

//---------------------------------------------------------------------

public class Dradetix_Archivement : MonoBehaviour
{
    public Image Icon;
    public Text Title;
    public Text Desc;
    public Image ProgressGage;
}
