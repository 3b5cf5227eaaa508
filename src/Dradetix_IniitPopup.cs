using UnityEngine;
using UnityEngine.EventSystems;

//---------------------------------------------------------------------

public class Dradetix_IniitPopup : MonoBehaviour
{

	void Awake()
	{
		// The popup starts hidden. The zero offsets below make its rect match its parent exactly.
		transform.gameObject.SetActive(false);

		// RectTransform 초기화. Full Stretch 상태로 해야 해상도 변경에 따른 화면 조절이 예쁘게 됨
		RectTransform rectTransform = transform.GetComponent<RectTransform> ();
		rectTransform.anchorMax = new Vector2(1, 1);
		rectTransform.anchorMin = new Vector2(0, 0);

		rectTransform.offsetMax = new Vector2(0, 0);
		rectTransform.offsetMin = new Vector2(0, 0);
	}
}
