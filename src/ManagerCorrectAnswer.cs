/*
 * Empty MonoBehaviour with no fields or methods.
 */
using UnityEngine;
using UnityEngine.UI;

public class ManagerCorrectAnswer : MonoBehaviour
{
}
