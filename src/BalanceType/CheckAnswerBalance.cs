/*
 * Weighs two pans by adding up the weight of every child carrying WieghtBalance under
 * LeftHandBalance and under RightHandBalance. Start checks once and only reports a match.
 * OnTransformChildrenChanged rebuilds both sums, tells ShowCorrectAnswerBalance which side is
 * heavier, and reports either a match or a mismatch. Both methods report to the shared static
 * solver, which has to be assigned elsewhere before any report can reach it.
 */
using UnityEngine;

namespace BalanceType
{
    public class CheckAnswerBalance : MonoBehaviour
    {
        public GameObject LeftHandBalance;
        public GameObject RightHandBalance;
        private float Left;
        private float Right;
        /// <summary>
        /// Static, so every instance shares one solver; while it is null, all status reports are
        /// skipped.
        /// </summary>
        public static ISolver solver;

        private void Start()
        {
            Left = 0;
            Right = 0;

            if (LeftHandBalance.transform.childCount > 0)
            {
                foreach (Transform a in LeftHandBalance.transform)
                {
                    if (a.gameObject.GetComponent<WieghtBalance>() != null)
                    {
                        Left += a.gameObject.GetComponent<WieghtBalance>().wieght;
                    }
                }
            }

            if (RightHandBalance.transform.childCount > 0)
            {
                foreach (Transform a in RightHandBalance.transform)
                {
                    if (a.gameObject.GetComponent<WieghtBalance>() != null)
                    {
                        Right += a.gameObject.GetComponent<WieghtBalance>().wieght;
                    }
                }
            }

            // Children without WieghtBalance add nothing. With weights 2 and 3 on the left and 5
            // on the right, both sums are 5 and the match is reported.
            if (Left == Right)
            {
                if (solver != null)
                {
                    solver.SetCorrectStatus(true, true);
                }
            }
        }

        /// <summary>
        /// Unity calls this when the child list of this object's transform changes. Both sums are
        /// rebuilt from zero each time rather than adjusted.
        /// </summary>
        private void OnTransformChildrenChanged()
        {
            Left = 0;
            Right = 0;
            if (LeftHandBalance.transform.childCount > 0)
            {
                foreach (Transform a in LeftHandBalance.transform)
                {
                    if (a.gameObject.GetComponent<WieghtBalance>() != null)
                    {
                        Left += a.gameObject.GetComponent<WieghtBalance>().wieght;
                    }
                }
            }

            if (RightHandBalance.transform.childCount > 0)
            {
                foreach (Transform a in RightHandBalance.transform)
                {
                    if (a.gameObject.GetComponent<WieghtBalance>() != null)
                    {
                        Right += a.gameObject.GetComponent<WieghtBalance>().wieght;
                    }
                }
            }

            // A tie leaves leftRotation false, the same as when the right side is heavier.
            if (Left > Right)
            {
                ShowCorrectAnswerBalance.instance.leftRotation = true;
            }
            else
            {
                ShowCorrectAnswerBalance.instance.leftRotation = false;
            }


            if (Left == Right)
            {
                if (solver != null)
                {
                    solver.SetCorrectStatus(true, true);
                }
            }
            else
            {
                if (solver != null)
                {
                    solver.SetCorrectStatus(false, true);
                }
            }
        }
    }
}
