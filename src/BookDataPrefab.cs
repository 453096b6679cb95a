/*
 * Holds an inspector-assigned array of page sprites on a GameObject.
 */
using UnityEngine;

public class BookDataPrefab : MonoBehaviour 
{
    public Sprite[] bookPages;
}
