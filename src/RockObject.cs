/*
 * Empty marker component that the rock weapon checks for before picking an object up.
 */
using UnityEngine;

class RockObject : MonoBehaviour
{
}
