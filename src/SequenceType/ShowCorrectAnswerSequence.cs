 
/*
 * Holds the answer buttons of a sequence question behind a static instance set in Awake, which
 * SequenceCorrectAnswer reads to build its copy; ShowAnswer makes every listed button
 * non-interactable.
 */
using System.Collections.Generic;
 
 
 
using UnityEngine;
 
using UnityEngine.UI;
 
namespace SequenceType
{
    public class ShowCorrectAnswerSequence : MonoBehaviour
    {
        public static ShowCorrectAnswerSequence instance;
 
 
        public List<GameObject> Answers;
 
        public string Question;
 
        void Awake()
        {
            instance = this;
        }
 
        public void ShowAnswer()
        {
            foreach (var item in Answers)
            {
                item.GetComponent<Button>().interactable = false;
            }
        }
    }
}
