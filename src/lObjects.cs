/*
 * Serializable class with no members, so its instances carry no data.
 */
using UnityEngine;

[System.Serializable]
public class lObjects
{
}
