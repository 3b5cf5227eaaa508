/*
 * On Awake, numbers the children of the scene object named "ExplorationContents" by sibling index
 * and writes that index into _expID on each child that has G2_Exploration.
 */
using UnityEngine;

public class G2_FacilitiesManager : MonoBehaviour 
{
	void Awake()
	{
		GameObject contents = GameObject.Find ("ExplorationContents");
		Transform[] InitTransform = new  Transform[contents.transform.childCount];
		for(int i = 0; i < contents.transform.childCount; i++)
		{
			InitTransform[i] = contents.transform.GetChild(i);
			G2_Exploration exp = InitTransform[i].GetComponent<G2_Exploration>();
			// Children without the component still use up an index, so IDs follow position rather
			// than count.
			if(exp != null)
			{
				exp._expID = i;
			}
		}
	}
}
