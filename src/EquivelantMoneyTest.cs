/*
 * Feeds money answers set in the inspector straight into EquivelantMoneyController.Initialize when
 * Start runs.
 */
using UnityEngine;
using UnityEngine.UI;

public class EquivelantMoneyTest : MonoBehaviour
{

    public EquivelantMoneyController EMC;
    public MonyCoinAnswer QCell;

    public MonyCoinAnswer[] ACells;

    private void Start()
    {
        EMC.Initialize(QCell, ACells);
    }
}
