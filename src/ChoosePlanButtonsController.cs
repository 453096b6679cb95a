using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The plan toggles of the sign-up wizard: which plan is switched on, or the plan with an id
/// (to resume the wizard from a recorded step).
/// </summary>
public class ChoosePlanButtonsController : MonoBehaviour
{
    public List<ToggleInfo> plans;

    /// <summary>The plan whose toggle is on; null when none is.</summary>
    public ToggleInfo GetSelected()
    {
        return plans.FirstOrDefault(p => p.GetComponent<Toggle>().isOn);
    }

    /// <summary>The plan with this id; null when there is none.</summary>
    public ToggleInfo GetSelectedById(int id)
    {
        return plans.FirstOrDefault(p => p.id == id);
    }
}
