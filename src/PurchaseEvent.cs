/*
 * Parameterless UnityEvent made serializable so Unity can show it in the Inspector.
 */
using UnityEngine;
using UnityEngine.Events;

[System.Serializable]
public class PurchaseEvent : UnityEvent { }
