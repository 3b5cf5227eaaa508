/*
 * Stretches its own rect over the parent, then answers each fade event raised while the component
 * is enabled. It shows an image, steps its alpha every 0.01 s between opaque and clear, and hides
 * the image again.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using EVVONEX;

public class Dradetix_Fade : MonoBehaviour {

    public Image _img;

    private void Awake()
    {
        // Anchors at 0 and 1 with zero offsets make the rect cover its parent at any screen size.
        RectTransform Rt = GetComponent<RectTransform>();
        Rt.anchorMax = new Vector2(1, 1);
        Rt.anchorMin = new Vector2(0, 0);
        Rt.offsetMax = new Vector2(0, 0);
        Rt.offsetMin = new Vector2(0, 0);
    }

    void OnEnable()
    {
        EventManager.OnFadeColor += fade;
    }

    void OnDisable()
    {
        // Unsubscribing here keeps the static event from calling a disabled or destroyed
        // component.
        EventManager.OnFadeColor -= fade;
    }

    void fade(Color32 color, float time, FadeType type)
    {
        StartCoroutine(fadeColor(color, time, type));
    }

    /// <summary>
    /// With duration 0.5, Out sets alpha to 0, 0.02 and so on up to about 0.98 in roughly 50 steps,
    /// In runs the same values downward, and OutIn does both with a 0.5 s hold between them. A
    /// duration of 0 or less runs no loop, so the image is shown and hidden within one call.
    /// </summary>
    public IEnumerator fadeColor(Color32 color, float duration, FadeType type)
    {
        _img.color = color;
        Color tempcolor = color;
       
       

        _img.gameObject.SetActive(true);

        switch (type)
        {
            case FadeType.In:
                for (float timer = duration; timer > 0; timer -= 0.01f)
                {
                    tempcolor.a = timer / duration;
                    _img.color = tempcolor;
                    yield return new WaitForSeconds(0.01f);
                }
                break;
            case FadeType.Out:
                for (float timer = 0; duration > timer; timer += 0.01f)
                {
                    tempcolor.a = timer / duration;
                    _img.color = tempcolor;
                    yield return new WaitForSeconds(0.01f);
                }

                break;
            case FadeType.OutIn:
                for (float timer = 0; duration > timer; timer += 0.01f)
                {
                    tempcolor.a = timer / duration;
                    _img.color = tempcolor;
                    yield return new WaitForSeconds(0.01f);
                }


                yield return new WaitForSeconds(0.5f);

                for (float timer = duration; timer > 0; timer -= 0.01f)
                {
                    tempcolor.a = timer / duration;
                    _img.color = tempcolor;
                    yield return new WaitForSeconds(0.01f);
                }
                break;
        }

       
        _img.gameObject.SetActive(false);
    }
}
