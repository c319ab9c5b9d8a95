/*
 * Base for weapons whose hooks do nothing unless overridden. The selector calls a Pressed hook
 * once when a button goes down, the plain Fire hook every held frame, then Released once.
 */
using UnityEngine;

class Weapon : MonoBehaviour
{
	/// <summary>
	/// Set and cleared by the selector to detect press and release edges.
	/// </summary>
	public bool primaryPressed;
	public bool secondaryPressed;
	
	// Functions to be implemented by subclass
	public virtual void WeaponSelect() { }
	public virtual void WeaponDeselect() { }

	public virtual void FirePrimary() { }
	public virtual void FirePrimaryPressed() { }
	public virtual void FirePrimaryReleased() { }
	public virtual void FireSecondary() { }
	public virtual void FireSecondaryPressed() { }
	public virtual void FireSecondaryReleased() { }
	
}
