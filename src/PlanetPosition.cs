/*
 * Holds a destination Transform assigned in the Inspector and has no behavior.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class PlanetPosition : MonoBehaviour {
	public Transform destination;
}
