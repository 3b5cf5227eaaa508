using UnityEngine;

public class Deactive : MonoBehaviour
{
    // Use this for initialization
    void Start () {
        // Hides its object on the first frame it is enabled. Components on it still get Awake and
        // OnEnable once.
        gameObject.SetActive(false);
    }
}
