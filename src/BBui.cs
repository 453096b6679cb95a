/*
 * Empty abstract MonoBehaviour base with no members of its own.
 */
using UnityEngine;

public abstract class BBUI : MonoBehaviour
{
}
