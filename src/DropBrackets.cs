/*
 * Declares an empty Start and empty pointer enter and exit delegate handlers, each taking
 * PointerEventData, for bracket drop targets.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
public class DropBrackets : MonoBehaviour {
    // Use this for initialization
    void Start() {

    }

    public void OnPointerEnterDelegate(PointerEventData data) {

    }

    public void OnPointerExitDelegate(PointerEventData data) {

    }
}
