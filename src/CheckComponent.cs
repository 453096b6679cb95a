/*
 * Extension that reports whether a GameObject already carries a component of type T.
 */
using UnityEngine;

public static class CheckComponent
{
	public static bool HasComponent<T>(this GameObject flag) where T : Component
	{
		return flag.GetComponent<T>() != null;
	}
}
