/*
 * Sets up a measuring-tools question. It shows an achievement popup for each reward name. For this
 * question type it then creates the student template with the scene data and a correct-answer
 * template, and registers both with the SwitchTabAnswer instance.
 */
using UnityEngine;
using UnityEngine.UI;

namespace MeasuringTools
{
    public class MeasuringToolsManager : MonoBehaviour
    {
        public GameObject[] prefabTemplate;
        public GameObject[] CorrectTemplate;
        public Image bGround;
        public PracticeEntity sceneObject;
        public GameObject PopUpAchievement;


        // Use this for initialization
        void Start()
        {
            CheckCharacters();
            if (sceneObject.question.questionTypeId == QuestionType.MEASURING_TOOLS.GetHashCode())
            {

                // The student template receives the PracticeEntity; the correct template is
                // instantiated unchanged.
                GameObject newTemplate = Instantiate(prefabTemplate[0], Vector2.zero, Quaternion.identity);
                newTemplate.GetComponent<ShortClickObjectController>().sceneObject = sceneObject;
                SwitchTabAnswer.instance.StudentAnswerd = newTemplate;

                GameObject newTemplate2 = Instantiate(CorrectTemplate[0]);
                SwitchTabAnswer.instance.CorrectAnswer = newTemplate2;


            }




        }

        private void CheckCharacters()
        {
            string idAchievements = sceneObject.question.newRewards;
            // "NA" means no rewards. Otherwise names are split on backslashes, so "x\y" gives two
            // popups. Split keeps empty pieces, and those get a popup too.
            if (idAchievements != "NA")
            {
                string[] subjectCharacters = idAchievements.Split('\\');
                foreach (var item in subjectCharacters)
                {
                    if(item != null)
                    {
                        GameObject newGameObject= Instantiate(PopUpAchievement, Vector3.zero, Quaternion.identity );
                        newGameObject.GetComponentInChildren<AchievementManager>().NameCharacter = item;

                    }
                }
            }
        }
    }




}
