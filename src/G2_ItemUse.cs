/*
 * Base class for pooled pickups that the player taps. While enabled, it listens for touch-down. A
 * touch whose ray hits the box collider within 100 units, and is not over a UI element, calls the
 * subclass's UseItem, plays a click sound and returns the object to the poolItemName pool. An
 * untapped pickup blinks for its last second and returns itself after duration seconds.
 */
using UnityEngine;
using System.Collections;
using EVVONEX;

public class G2_ItemUse : MonoBehaviour 
{
	public 		string poolItemName;
	private 	int 	itemNum;
	public		bool 	isMagnatized	= true;
	public 		float 	duration		= 5.0f;
	Collider 	coll;

	Animator	ani;
	void Start()
	{
		coll  = transform.gameObject.GetComponent<BoxCollider>();
		ani	  = GetComponent<Animator> ();
	}
	void OnEnable()
	{
		InputTouch.onTouchDown += new InputTouch.OnTouchDown(Check);
		StartCoroutine(Dely(duration));
	}
	void OnDisable()
	{
		InputTouch.onTouchDown -= new InputTouch.OnTouchDown(Check);
	}

	void Check(Vector3 pos)
	{	
		Ray ray = Camera.main.ScreenPointToRay(pos);
		RaycastHit hit;
		if(coll.Raycast(ray, out hit, 100.0f) )
		{

			if(UnityEngine.EventSystems.EventSystem.current.IsPointerOverGameObject())
			{
				return;
			}
			UseItem ();
			Dradetix_SoundManager.instance.ClickSnd();
			removeMe();
		}	
	}

	void _check(Vector3 pos)
	{
		Ray ray = Camera.main.ScreenPointToRay(pos);
		RaycastHit hit;
		if(coll.Raycast(ray, out hit, 100.0f) )
		{
			
			if(UnityEngine.EventSystems.EventSystem.current.IsPointerOverGameObject())
			{
				return;
			}
			UseItem ();
			Dradetix_SoundManager.instance.ClickSnd();
			removeMe();
		}	
	}
	/// <summary>
	/// Example: a duration of 5 waits 4 seconds, triggers Blink, waits 1 more second and then
	/// returns the pickup to the pool.
	/// </summary>
	public IEnumerator Dely(float duration)
	{
		float temp = duration - 1f;
		yield return new WaitForSeconds (temp);
		ani.SetTrigger ("Blink");
		yield return new WaitForSeconds (1f);
		removeMe();
	}
	void removeMe()
	{
		Singleton<ObjectPool>.Instance.PushToPool(poolItemName , gameObject);
	}

	public virtual void UseItem()
	{
		
	}
}
