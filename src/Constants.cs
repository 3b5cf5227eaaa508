/*
 * Caches the scene's Constants instance, searching with FindObjectOfType again only while the
 * cached reference compares equal to null.
 */
using UnityEngine;

public class Constants : MonoBehaviour
{
    Constants _constant;
    public Color AttributeColor;

    public Constants constant
    {
        get
        {
            if (_constant == null)
            {
                _constant = FindObjectOfType<Constants>();
            }
            return _constant;
        }
    }
}
