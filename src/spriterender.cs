using UnityEngine;

public class spriterender : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Replaces the sprite at start, which needs a SpriteRenderer on the same object.
		GetComponent<SpriteRenderer> ().sprite = Dradetix_Resource.GetSprite ("Planet_002");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
