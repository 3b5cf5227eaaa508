using UnityEngine;

/// <summary>
/// Opens the tutorial pop-up once, when this screen's Start runs.
/// </summary>
public class G2_PopUpManager : MonoBehaviour
{
    [SerializeField]
    public GameObject _tutorial;

    private int Ontutorial;


    // Start is called before the first frame update
    void Start()
    {
        Dradetix_Popup.instance.Show(_tutorial);
        
    }

}
