using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Picks up a RockObject with a raycast, then charges while the button is held and throws on
/// release.
/// </summary>
class WeaponRock : Weapon
{
	bool autoReleaseAtMaxPower = false;
	float powerUpTime = 5.0f;
	float powerUpForce = 50.0f;
	float pickUpDistance = 20.0f;
	float currentPower = 0.0f;
	GameObject rockObject;
	bool rockPickedUp = false;
    WeaponState state = WeaponState.Ready;

    enum WeaponState { Ready, PowerUp, Throw, NoRock };
	
	public override void FirePrimary()
	{
		// Raycast to see if the selected object can be picked up.
		RaycastHit rayHit;
		// Only casts when no rock is held, so holding the button over another rock cannot swap it.
		if (!rockPickedUp && Physics.Raycast(Camera.mainCamera.ScreenPointToRay(Input.mousePosition), out rayHit, pickUpDistance))
		{
			if (rayHit.collider.gameObject.GetComponent<RockObject>())
			{
				PickUpRock(rayHit.collider.gameObject);
			}
		}
	}

	public override void FirePrimaryPressed()
	{
		// Start the power up throw sequence
		if (rockPickedUp && state == WeaponState.Ready)
		{
			state = WeaponState.PowerUp;
			// The press that picks a rock up starts no charge, since FirePrimaryPressed runs
			// before FirePrimary in the selector.
			StartCoroutine(PowerUpThrow());
		}	
	}
	
	public override void FirePrimaryReleased()
	{
		// If we're still charging up a throw, release the object
		if (rockPickedUp && state == WeaponState.PowerUp)
		{
			state = WeaponState.Throw;
		}
	}
	
	IEnumerator PowerUpThrow()
	{
		currentPower = 0.0f;
		while (state == WeaponState.PowerUp)
		{
			// Power rises linearly to powerUpForce over powerUpTime seconds: 10 per second with
			// the defaults.
			currentPower += Time.deltaTime / powerUpTime * powerUpForce;
			if (currentPower >= powerUpForce)
			{
				currentPower = powerUpForce;
				if (autoReleaseAtMaxPower)
				{
					state = WeaponState.Throw;
				}
			}
			yield return 0;
		}
		// Any state other than PowerUp, set by release or auto release, ends the loop and throws.
		ThrowRock();
	}
	
	void ThrowRock()
	{
		state = WeaponState.NoRock;
		rockPickedUp = false;
		// Unparenting and turning off kinematic hands the rock back to physics before the velocity
		// is set.
		rockObject.transform.parent = null;
		rockObject.rigidbody.isKinematic = false;
		// Speed equals the charged power, along this object's forward direction.
		rockObject.rigidbody.velocity = transform.TransformDirection(new Vector3(0,0,currentPower));
		rockObject.renderer.enabled = true;
		// Stops the rock from hitting the thrower's root collider as it leaves.
		Physics.IgnoreCollision(rockObject.collider, transform.root.collider);
	}

	void PickUpRock(GameObject rockObject)
	{
		state = WeaponState.Ready;
		rockPickedUp = true;
		// Parenting keeps the hidden rock moving with the weapon until it is thrown.
		rockObject.transform.parent = transform;
		rockObject.transform.position = transform.position;
		rockObject.rigidbody.velocity = new Vector3();
		rockObject.rigidbody.isKinematic = true;
		rockObject.renderer.enabled = false;
		this.rockObject = rockObject;
	}
	
}
