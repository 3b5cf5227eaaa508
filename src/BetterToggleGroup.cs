/*
 * Extends ToggleGroup so that, once Start has hooked each direct child's Toggle, switching a
 * toggle on raises OnChange with the group's first active toggle. Switch-off callbacks return
 * early, so one switch raises one event.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class BetterToggleGroup : ToggleGroup {

	public void Start () {
		foreach( Transform child in gameObject.transform )
		{
			Toggle toggle = child.gameObject.GetComponent<Toggle>();
			toggle.onValueChanged.AddListener( ( isSelected ) => {
				if( !isSelected )
					return;

				Toggle active = this.Active();
				DoOnChange(active);
			});
		}
	}

	public Toggle Active()
	{
		// FirstOrDefault returns null when no toggle in the group is on.
		return this.ActiveToggles().FirstOrDefault();
	}

	protected virtual void DoOnChange( Toggle newactive)
	{
		ChangedEventHandler onChange = OnChange;
		if (onChange != null)
		{
			onChange(newactive);
		}
	} // ends DoOnChange

	public delegate void ChangedEventHandler(Toggle newActive);
	
	public event ChangedEventHandler OnChange;
} // ends BetterToggleGroup
