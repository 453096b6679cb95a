/*
 * Places and configures this object in one of several roles, using sizes and positions from a
 * PositionObject. NotCorrectObject and CorrectObject make the object draggable as a group and give
 * it a CanvasGroup. FreezObjectAnswers only moves and resizes it. ContainerObject turns it into a
 * drop target that expects the number of children given by the answer.
 */
using UnityEngine;
using UnityEngine.UI;

namespace RepeatingType
{
    public class GroupContainerManager : MonoBehaviour
    {
        private void Start()
        {
        }
        internal void NotCorrectObject(int id, PositionObject position, AnswerObject answerObject)
        {
            gameObject.AddComponent<DragGroupContainer>();
            gameObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(position._positionX, position._positionY);
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(position._width, position._height);
            gameObject.AddComponent<CanvasGroup>(); 

        }
    
        /// <summary>
        /// Unlike NotCorrectObject, this sets only the position and leaves the size unchanged.
        /// </summary>
        internal void CorrectObject(int id, PositionObject position,AnswerObject answerObject)
        {
            gameObject.AddComponent<DragGroupContainer>();
            gameObject.GetComponent<Image>().rectTransform.anchoredPosition = new Vector2(position._positionX, position._positionY);
            gameObject.AddComponent<CanvasGroup>();
        }

        internal void FreezObjectAnswers(PositionObject positions)
        {
            gameObject.GetComponent<Image>().rectTransform.anchoredPosition = new Vector2(positions._positionX, positions._positionY);
            gameObject.GetComponent<Image>().rectTransform.sizeDelta = new Vector2(positions._width, positions._height);
        }
        internal void ContainerObject(GameObject gameObjectImage, PositionObject position, AnswerObject answerObject)
        {
            gameObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(position._positionX, position._positionY);
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(position._width, position._height);
            // int.Parse throws if the answer is not a whole number. An answer of "4" makes the
            // container report true once it holds 4 children.
            gameObject.AddComponent<DropGroupContainer>().TotalContainer = int.Parse(answerObject.answer);
            // Children are laid out in a grid of 200 by 200 cells, centred, with a constraint
            // count of 2.
            gameObject.AddComponent<GridLayoutGroup>().cellSize = new Vector2(200, 200);
            gameObject.GetComponent<GridLayoutGroup>().childAlignment = TextAnchor.MiddleCenter;
            gameObject.GetComponent<GridLayoutGroup>().constraintCount = 2;
        }


        
    }
}
