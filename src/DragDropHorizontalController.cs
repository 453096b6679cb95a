/*
 * Sets up a horizontal drag-and-drop question. After the shared question setup, it creates
 * draggable answer buttons in answerDragParent, and in answerDropParent it creates image drop
 * slots and the pieces of a frozen sentence; RandomAnswer then shuffles them. Each drop slot gets
 * a DropContainer added at runtime, holding the expected text, the entity and this controller,
 * plus an image loaded from Resources by the answer's objectImg name. Freez turns a FREEZE_ANSWER
 * text into a row of fixed text buttons, with a drop slot wherever the text has a double asterisk.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DragDropHorizontalController : ISolver
{

    public Text 			    question; 
    public GameObject 			answerDragParent; 
    public GameObject   		answerDropParent;

    public Button               answerPrefab;
    public GameObject           dropContainerPrefab;

    public GameObject           soundObject;
    public SpriteButton         spriteButton;

    private List<EntityAnswers>  mAnswerObject;

    // Use this for initialization
    void Start()
    {
        InformationSubscriber.practiceEntity = sceneObject;
        mAnswerObject = sceneObject.answers;

        ArabicFixer.CheckLanguage(question,sceneObject.question.questionText, InformationSubscriber.SUBJECT_ID , true , true, true);

        // Fractions
        if (sceneObject.question.fractions == 1)
        {
            ManagerFractions.FractionContoller(question);
        }

        switch (sceneObject.question.questionMediaId)
        {
            case 0:

                break;
            case 1:

                break;
            case MediaType.SOUND:
                soundObject.SetActive(true);
                soundObject.transform.GetChild(2).GetComponent<AudioSource>().clip = questionTypeController.questionAudioAsSupportDoc;
                break;
        }
        GenerateAnswers();
        RandomAnswer.instance.ChildrenRandom();
    }

    private void GenerateAnswers()
    {
        for (int i = 0; i < mAnswerObject.Count; i++)
        {
            if (mAnswerObject[i].isCorrect == AnswerType.CORRECT_ANSWER.GetHashCode())
            {
                Button answer = Instantiate(answerPrefab, Vector2.zero, Quaternion.identity);

                // The button's label shows correctAnswerText rather than answerText, and no sprite
                // is set on it here.
                ArabicFixer.CheckLanguage(answer.GetComponentInChildren<Text>(), mAnswerObject[i].correctAnswerText, InformationSubscriber.SUBJECT_ID, true, true, true);

                answer.transform.SetParent(answerDragParent.transform, false);

                questionTypeController.GetAudioAnswer(new AudioAnswerEntity(answer.gameObject, mAnswerObject[i].answerTextAudio , null , null , i));
            }
            else if (mAnswerObject[i].isCorrect == AnswerType.NOT_CORRECT_ANSWER.GetHashCode())
            {
                GameObject drop = Instantiate(dropContainerPrefab, Vector2.zero, Quaternion.identity);
                drop.transform.SetParent(answerDropParent.transform, false);
                drop.AddComponent<DropContainer>().correctAnswer = mAnswerObject[i].correctAnswerText;
                drop.GetComponent<DropContainer>().sceneObject = sceneObject;
                drop.GetComponent<DropContainer>().solver      = this;
                // The sprite path is IMAGE_IN_RESOURCES_FILE followed by the answer's objectImg.
                drop.GetComponent<Image>().sprite = Resources.Load<Sprite>(AppConstantServices.IMAGE_IN_RESOURCES_FILE + mAnswerObject[i].objectImg);
            }else if(mAnswerObject[i].isCorrect == AnswerType.FREEZE_ANSWER.GetHashCode())
            {
                Freez(mAnswerObject[i]);
            }
        }
    }

    private void Freez( EntityAnswers answerObject)
    {
        
        if (answerObject.isCorrect == AnswerType.FREEZE_ANSWER.GetHashCode())
        {
            // Splits on the single character '*', so each "**" yields an empty element:
            // "I**apples" becomes ["I", "", "apples"].
            string[] lines = answerObject.answerText.Split("**"[0]);

            // Text without "**" produces no objects at all.
            if (answerObject.answerText.Contains("**"))
            {
                // Overwrites answerText on the shared answer entity with the markers removed. The
                // split above already used the original text, while the fraction check below reads
                // the stripped one.
                answerObject.answerText = answerObject.answerText.Replace("**", string.Empty);

                // Walks the pieces from last to first, and each SetParent appends a child, so
                // ["I", "", "apples"] is laid out as apples, drop slot, I.
                for (int i = lines.Length - 1; i >= 0; i--)
                {
                    if (lines[i] != string.Empty)
                    {
                        Button answer = Instantiate(answerPrefab, Vector2.zero, Quaternion.identity);
                        answer.transform.SetParent(answerDropParent.transform, false);
                        // Text pieces are fixed: they are not interactable and their dragging is
                        // disabled.
                        answer.interactable = false;
                        answer.GetComponent<DragableUI>().enabled = false;
                        ManagerAnswerButton.SpriteSubject(answer.GetComponent<Image>(), spriteButton.SpriteIdel);
                        answer.GetComponentInChildren<Text>().text = ArabicFixer.Fix(lines[i], true, true, true);

                        // Tests the whole answer text, so every piece of a sentence containing
                        // \frac gets fraction handling.
                        if (sceneObject.question.fractions == 1 && answerObject.answerText.Contains("\\frac"))
                        {
                            ManagerFractions.FractionContoller(answer.GetComponentInChildren<Text>());
                        }

                    }
                    else
                    {
                        // Each empty piece becomes a drop slot expecting this freeze answer's
                        // correctAnswerText, so a sentence with two markers gets two slots with
                        // the same expected text.
                        GameObject drop = Instantiate(dropContainerPrefab, Vector2.zero, Quaternion.identity);
                        drop.transform.SetParent(answerDropParent.transform, false);
                        drop.AddComponent<DropContainer>().correctAnswer = answerObject.correctAnswerText;
                        drop.GetComponent<DropContainer>().sceneObject = sceneObject;
                        drop.GetComponent<DropContainer>().solver = this;
                        drop.GetComponent<Image>().sprite = Resources.Load<Sprite>(AppConstantServices.IMAGE_IN_RESOURCES_FILE + answerObject.objectImg);
                    }
                }

            }
        }
    }
}
