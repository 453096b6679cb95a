/*
 * Carries the per-item weight that CheckAnswerBalance adds up for each pan.
 */
using UnityEngine;

namespace BalanceType
{
    public class WieghtBalance : MonoBehaviour
    {
        public float wieght { get; set; }
    }
}
