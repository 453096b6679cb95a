/*
 * DropMenu is a plain class, not a MonoBehaviour, and it declares no members.
 */
using UnityEngine;
using UnityEngine.UI;

public class DropMenu
{


}
