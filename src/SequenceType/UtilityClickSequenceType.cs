/*
 * Handles clicks on one button of a sequence question. All buttons share the static counters:
 * count is the next expected position and countSelected numbers the picks shown on screen.
 * OnClickAnswer toggles the button's selection number and adds or removes it in
 * SwitchTabAnswer.instance.WrongButton. For CORRECT_ANSWER entries it also advances the sequence
 * and reports to the solver through SequenceController.MultiAnswer, while CheckOnClick toggles the
 * highlight.
 */
using System;
 
using System.Collections.Generic;
 
using System.Linq;
 
 
using UnityEngine;
 
using UnityEngine.UI;
 
 
namespace SequenceType
{
    [RequireComponent(typeof(AudioSource))]
    public class UtilityClickSequenceType : MonoBehaviour
    {
        public EntityAnswers AnswerObject;
        /// <summary>
        /// Shared by every instance, this is the next expected correctAnswerText and starts at 1.
        /// </summary>
        public static int count = 1;
        public static int countSelected = 0;
        Color mOldSprite;
        public GameObject childSelect;
        public GameObject TextSelected;
        public AudioClip ClickSound;
        public GameObject ShowCorrectAnswer;
        public Sprite spriteButton;
 
        public static List<GameObject> countSelectItem = new List<GameObject>();
 
        public int AnswerId;
        public ISolver solver;
        void Start()
        {
            // Each instance's Start resets the shared counters, so the sequence starts over
            // whenever a button starts.
            countSelected = 0;
            count = 1;
            ManagerAnswerButton.SpriteSubject(childSelect.GetComponent<Image>(),spriteButton);
            // The color taken right after the subject sprite is applied is the unselected color
            // that CheckOnClick compares against.
            mOldSprite = childSelect.GetComponent<Image>().color;
 
            try
            {
                // Unity appends "(Clone)" to the names of instantiated copies, so only original
                // buttons write their correct position here.
                if (!name.Contains("(Clone)"))
                {
 
                    if (AnswerObject.correctAnswerText != "0")
                    {
                        ShowCorrectAnswer.GetComponentInChildren<Text>().text = AnswerObject.correctAnswerText;
                    }
                    else
                    {
                        ShowCorrectAnswer.GetComponentInChildren<Text>().text = AnswerObject.correctAnswerText;
                    }
                }
 
 
            }
            catch (NullReferenceException e)
            {
                if (e.Message != null)
                {
                    print("NullReferenceException");
                }
                //Suppress Expection
            }
 
        }
 
        public void OnClickAnswer()
        {
            GetComponent<AudioSource>().Play();
 
            // A first click numbers the button with the next selection count; a second click hides
            // the number and lowers the count.
            if (!TextSelected.activeSelf)
            {
                countSelected++;
                TextSelected.SetActive(true);
                TextSelected.GetComponentInChildren<Text>().text = countSelected.ToString();
                SwitchTabAnswer.instance.WrongButton.Add(gameObject);
 
            }
            else
            {
                countSelected--;
                TextSelected.SetActive(false);
                TextSelected.GetComponentInChildren<Text>(true).text = countSelected.ToString();
 
                SwitchTabAnswer.instance.WrongButton.Remove(gameObject);
 
            }
            // A correct answer advances the sequence only when this click selects it and its
            // correctAnswerText equals the expected position. For example, count 2 with text "2"
            // moves count to 3. MultiAnswer counts the remaining correct steps, and the status
            // turns correct only when it reaches 1.
            if (AnswerObject.isCorrect == (int)AnswerType.CORRECT_ANSWER)
            {
                CheckOnClick();
                solver.SetCorrectStatus(false, true);
                if (TextSelected.activeSelf && AnswerObject.correctAnswerText == count.ToString())
                {
 
                    if (SequenceController.MultiAnswer == 1)
                    {
                        solver.SetCorrectStatus(true, true);
                    }
                    else
                    {
                        SequenceController.MultiAnswer--;
 
                    }
 
                    count++;
 
                }
 
            }
            else
            {
                // Clicking a non-correct entry resets the expected position to 1.
                count = 1;
                CheckOnClick();
 
            }
            // The component is disabled after every click.
            gameObject.GetComponent<UtilityClickSequenceType>().enabled = false;
 
 
        }
        void CheckOnClick()
        {
            // The highlight is toggled by comparing the color with the saved one; removing the
            // highlight also takes the button out of WrongButton.
            if (childSelect.GetComponent<Image>().color == mOldSprite)
            {
                
                ManagerAnswerButton.SelectSpriteSubejct(childSelect.GetComponent<Image>(), spriteButton);
 
            }
            else
            {
                SwitchTabAnswer.instance.WrongButton.Remove(gameObject);
 
                childSelect.GetComponent<Image>().color = mOldSprite;
            }
        }
    }
}
