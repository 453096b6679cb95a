/*
 * Shows the correct answers of the graph click question. OnSetData reads the answers of a practice
 * entity and builds one GraphItem for each answer marked correct. Each item uses the image at the
 * same index in qtc.answersImagesAsObjectSound and is tinted with the correct colour. Start only
 * tells SwitchTabAnswer to change its wrong colour.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class CorrectGraphClickController : MonoBehaviour {

    public GameObject answerPrefab;
    public GameObject answersParent;
    public List<int> correctAnswers;
    
    List<EntityAnswers> mAnswerObject;

    private void Start()
    {
        SwitchTabAnswer.instance.ChangeWrongColor();
    }

    public void OnSetData(QuestionTypeController qtc,PracticeEntity sceneObject)
    {
        mAnswerObject = sceneObject.answers;
        for (int i = 0; i < mAnswerObject.Count; i++)
        {
            if (mAnswerObject[i].isCorrect == AnswerType.CORRECT_ANSWER.GetHashCode())
                InitiateCorrectAnswers(mAnswerObject[i],i, qtc);
        }
    }

    /// <summary>
    /// index is the answer's position in the full answers list, not its position among correct
    /// answers, so the image list must line up with that full list.
    /// </summary>
    public void InitiateCorrectAnswers(EntityAnswers answerObject, int index, QuestionTypeController qtc)
    {
        GameObject GraphItem = Instantiate(answerPrefab.gameObject, answersParent.transform);
        GraphItem.GetComponent<GraphItem>().CreateItem(answerObject.id,qtc.answersImagesAsObjectSound[index], null, Color.green, 10, answerObject.answerText,false);
        // Component.name returns its GameObject's name, so the label shows the instance's object
        // name.
        GraphItem.GetComponentInChildren<Text>().text = GraphItem.GetComponent<GraphItem>().name;
        GraphItem.transform.localScale = new Vector3(1, 1, 1);
        GraphItem.transform.localPosition = new Vector3(0, 0, 0);
        GraphItem.GetComponent<Image>().color = ManagerAnswerButton.CorrectColorAnswer();
    }

    

    public class GraphData
    {
        public float value;
    }

}
