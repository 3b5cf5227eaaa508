/*
 * Numbers the children of the LaboratoryContents object during Awake, giving each child that has a
 * G2_Laboratory its sibling index as _LabID.
 */
using UnityEngine;
using UnityEngine.UI;
using EVVONEX;

public class G2_LaboratoryManager : MonoBehaviour
{
    private void Awake()
    {
        var _labParent = GameObject.Find("LaboratoryContents");

        var _child = new Transform[_labParent.transform.childCount];

        for (int i = 0; i < _labParent.transform.childCount; i++)
        {
            _child[i] = _labParent.transform.GetChild(i);

            var _lab = _child[i].GetComponent<G2_Laboratory>();
            if (_lab != null)
            {
                // The index counts all children, so a child without G2_Laboratory leaves a gap,
                // giving IDs 0 and 2.
                _lab._LabID = i;
            }
        }
    }
}
