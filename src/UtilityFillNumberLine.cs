/*
 * Fields for one segment of the fill number line; OperationFillNumberLineController writes its
 * labels, index and mark, and may turn inputField into the answer box.
 */
using UnityEngine;
using UnityEngine.UI;

public class UtilityFillNumberLine : MonoBehaviour
{
    public Text startValue;
    public Text endValue;
    public Text jumpValue;
    public int index;

    public FillNumberLineController nlc;
    public bool shouldBeIncluded;
    public GameObject imageGameObject;
    public InputField inputField;
}
