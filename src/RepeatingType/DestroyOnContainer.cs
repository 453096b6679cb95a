/*
 * A clickable marker that carries a numeric value; clicking it destroys its game object.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace RepeatingType
{
    public class DestroyOnContainer : MonoBehaviour, IPointerClickHandler
    {
        public float value;
        public void OnPointerClick(PointerEventData eventData)
        {
            Destroy(gameObject);
        }
    }
}
