/*
 * Rotates four planet transforms like a carousel on horizontal mouse swipes, detected by polling
 * the button in Update. A swipe shifts the planetObjects array by one slot. From then on, every
 * frame eases each planet's position and scale toward the destinations entry with the same index,
 * while the destinations stay fixed.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class PlanetsScrollable : MonoBehaviour ,IBeginDragHandler , IDragHandler , IEndDragHandler{
    public Transform[] planetObjects;
    private bool isMoving;
    
    public Transform[] destinations;

    private Vector3 fp;
    private Vector3 lp;
    private float dragDistance;

    public bool dragOnSurfaces = true;
	
	// Use this for initialization
	void Start () {
        // The swipe threshold is 20% of screen height in integer math; for example, a height of
        // 1080 gives 21600 / 100 = 216 pixels.
        dragDistance = Screen.height * 20 / 100;
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
    }

    public void OnDrag(PointerEventData data)
    {
      
    }

    void SetDraggedPosition(PointerEventData data)
    {

    }

    public void OnEndDrag(PointerEventData eventData)
    {
    }

	// Update is called once per frame
	void Update () {
        if (isMoving)
        {
            // Assumes planetObjects and destinations both hold at least four entries, one
            // destination slot per planet.
            for (int i = 0; i < 4; i++)
            {
                // A lerp factor of deltaTime × 5 covers about 8% of the remaining gap per frame at
                // 60 fps, so planets ease in and slow down near their slot.
                planetObjects[i].transform.position = Vector3.Lerp(planetObjects[i].position, destinations[i].position, Time.deltaTime * 5f);
                planetObjects[i].transform.localScale = Vector3.Lerp(planetObjects[i].localScale, destinations[i].localScale, Time.deltaTime * 5f);
            }
        }

        if (Input.GetMouseButtonDown(0))
        {
            // Both points are reset on press so a release compares against this press only.
            fp = Input.mousePosition;
            lp = Input.mousePosition;
        }

        if (Input.GetMouseButtonUp(0))
        {
            lp = Input.mousePosition;

            // The swipe must exceed the threshold on at least one axis, and the horizontal test
            // below drops swipes that are mostly vertical.
            if (Mathf.Abs(lp.x - fp.x) > dragDistance || Mathf.Abs(lp.y - fp.y) > dragDistance)
            {
                if (Mathf.Abs(lp.x - fp.x) > Mathf.Abs(lp.y - fp.y))
                {
                    // A right swipe turns [A,B,C,D] into [D,A,B,C], so each planet heads to the
                    // next destination and the last wraps to slot 0.
                    if (lp.x > fp.x)  
                    {
                        isMoving = true;
                        Transform[] func = new Transform[4];
                        func[0] = planetObjects[3];
                        func[1] = planetObjects[0];
                        func[2] = planetObjects[1];
                        func[3] = planetObjects[2];
                        planetObjects = func;
                    }
                    else
                    {
                        //Left swipe
                        isMoving = true;
                        // Turns [A,B,C,D] into [B,C,D,A], so the first planet wraps to the last
                        // slot.
                        Transform[] func = new Transform[4];
                        func[0] = planetObjects[1];
                        func[1] = planetObjects[2];
                        func[2] = planetObjects[3];
                        func[3] = planetObjects[0];
                        planetObjects = func;
                    }
                }
            }

        }
	}
}
