/*
 * Singleton for the balance answer display. CheckAnswerBalance writes leftRotation, and ShowAnswer
 * tints the first two GameAnswer images red and tilts RotationBalance one degree on z.
 */
using UnityEngine;
using UnityEngine.UI;

namespace BalanceType
{
    public class ShowCorrectAnswerBalance : MonoBehaviour
    {
        public static ShowCorrectAnswerBalance instance;
        public string CorrectAnswer;

        public Transform ParentWrongAnswer;

        public GameObject RotationBalance;

        public bool leftRotation;
        public Sprite[] StatusAnswer;

        public Image[] GameAnswer;

        private void Awake()
        {
            // Set in Awake so that other components' Start and event code can reach it.
            instance = this;
        }

        private void Start()
        {
            foreach (Image a in GameAnswer)
            {
                ManagerAnswerButton.ChangeColorAnswer(a.GetComponent<Image>());
            }
        }

        public void ShowAnswer(Sprite WrongImage)
        {
            GameAnswer[0].color = Color.red;
            GameAnswer[1].color = Color.red;

            // Rotates positive on z when the left side was heavier, and negative otherwise,
            // including ties.
            if (leftRotation)
            {
                RotationBalance.transform.Rotate(0, 0, 1);
            }

            else
            {
                RotationBalance.transform.Rotate(0, 0, -1);
            }
        }
    }
}
