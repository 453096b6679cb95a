/*
 * Configures a drop slot. It sets the container sprite when one is given, and passes the expected
 * answer, drop id and any non-null solver to the slot's DropComparisonContainer. It then shows
 * freezTxt through ArabicFixer.
 */
using UnityEngine;
using UnityEngine.UI;

public class FillDataDropEndTemplate : MonoBehaviour
{
    public Image dropContainer;
    public Text FreezText;

    public void SendData(Sprite container, string freezTxt, string correctAnswer, int AnswerDropId,ISolver solver)
    {
        if (container != null)
        {
            dropContainer.sprite = container;
        }

        dropContainer.gameObject.GetComponent<DropComparisonContainer>().correctAnswer = correctAnswer;
        dropContainer.gameObject.GetComponent<DropComparisonContainer>().AnswerDropId = AnswerDropId;

        if(solver != null)
        dropContainer.gameObject.GetComponent<DropComparisonContainer>().solver = solver;

        ArabicFixer.CheckLanguage(FreezText, freezTxt, InformationSubscriber.SUBJECT_ID);
    }
}
