// Stands in for the Simple Touch Controller asset's component: src names the type only.
using UnityEngine;

public class SimpleTouchController : MonoBehaviour { }
