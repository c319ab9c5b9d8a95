/*
 * Gathers Weapon components under this object and passes mouse button input to the selected one.
 * Number keys switch the selection. Press and release hooks are driven from each weapon's own
 * flags.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

class WeaponSelector : MonoBehaviour
{
	int selectedWeapon = 0;
	List<Weapon> weapons = new List<Weapon>();

	void Start()
	{
		// Search order fixes the index, and so the number key, of each weapon.
		Weapon[] weaponArray = GetComponentsInChildren<Weapon>();
		foreach (Weapon weapon in weaponArray)
		{
			weapons.Add(weapon);
		}
	}
	
	/// <summary>
	/// Indexes weapons directly, so it needs at least one Weapon found in Start.
	/// </summary>
	void Update()
	{
		// Primary Fire
		if (Input.GetButton("Fire1"))		
		{
			// On the first held frame the Pressed hook runs before FirePrimary in the same frame.
			if (!weapons[selectedWeapon].primaryPressed)
			{
				weapons[selectedWeapon].primaryPressed = true;
				weapons[selectedWeapon].FirePrimaryPressed();
			}
			weapons[selectedWeapon].FirePrimary();
		}
		else if (weapons[selectedWeapon].primaryPressed)
		{
			// The flags are stored on each weapon, so a weapon deselected while a button is held
			// keeps its flag set until it is selected again with the button up.
			weapons[selectedWeapon].primaryPressed = false;
			weapons[selectedWeapon].FirePrimaryReleased();
		}
		// Secondary Fire
		if (Input.GetButton("Fire2"))		
		{
			if (!weapons[selectedWeapon].secondaryPressed)
			{
				weapons[selectedWeapon].secondaryPressed = true;
				weapons[selectedWeapon].FireSecondaryPressed();
			}
			weapons[selectedWeapon].FireSecondary();
		}
		else if (weapons[selectedWeapon].secondaryPressed)
		{
			weapons[selectedWeapon].secondaryPressed = false;
			weapons[selectedWeapon].FireSecondaryReleased();
		}
		
		// Weapon selection
		// Select weapon number between 1-10 etc
		if (Input.GetKeyDown("1")) {SelectWeapon(0);}
		else if (Input.GetKeyDown("2")) {SelectWeapon(1);}
		else if (Input.GetKeyDown("3")) {SelectWeapon(2);}
		else if (Input.GetKeyDown("4")) {SelectWeapon(3);}
		else if (Input.GetKeyDown("5")) {SelectWeapon(4);}
		else if (Input.GetKeyDown("6")) {SelectWeapon(5);}
		else if (Input.GetKeyDown("7")) {SelectWeapon(6);}
		else if (Input.GetKeyDown("8")) {SelectWeapon(7);}
		else if (Input.GetKeyDown("9")) {SelectWeapon(8);}
		else if (Input.GetKeyDown("0")) {SelectWeapon(9);}
	}
	
	/// <summary>
	/// Indexes beyond the weapon count are ignored; key 0 asks for index 9. Choosing the current
	/// weapon calls Deselect and then Select on that same weapon.
	/// </summary>
	void SelectWeapon(int index)
	{
		if (index < weapons.Count)
		{
			weapons[selectedWeapon].WeaponDeselect();
			weapons[index].WeaponSelect();
			selectedWeapon = index;
		}
	}
}
