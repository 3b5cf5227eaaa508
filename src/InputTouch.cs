/*
 * Each frame, a press of mouse button 0 hands its screen position, from Input.mousePosition, to
 * every handler subscribed to the static onTouchDown event.
 */
using UnityEngine;

//---------------------------------------------------------------------
// 화면 터치를 이벤트로 알려준다
//---------------------------------------------------------------------

public class InputTouch : MonoBehaviour
{
    public delegate void OnTouchDown(Vector3 pos);
    public static event OnTouchDown onTouchDown;

    void Update()
    {
        if (Input.GetMouseButtonDown(0) && onTouchDown != null)
        {
            onTouchDown(Input.mousePosition);
        }
    }
}
