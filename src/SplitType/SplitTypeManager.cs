namespace SplitType
{
    using UnityEngine;

    /// <summary>
    /// SplitTypeManager:
    /// This Used to manage splitting and choose how to register each split question type
    /// </summary>
    public class SplitTypeManager : GenerateType
    {
        //The Space For Prefab Template
        public GameObject[] prefabTemplate;
        /// <summary>
        /// The slots line up with prefabTemplate: index 0 is for split char and index 1 for split
        /// word.
        /// </summary>
        public GameObject[] CorrectTemplate;

        /// <summary>
        /// To Set The Source Questions
        /// </summary>
        public void SetData(QuestionTypeController qtc, PracticeEntity sceneObject, SolveQuestionState solveQuestionState)
        {
            // Only SPLIT_CHAR and SPLIT_WORD are handled here. Any other type builds nothing.
            if (sceneObject.question.questionTypeId == QuestionType.SPLIT_CHAR.GetHashCode()) 
            {
                //lesson splitter
                GameObject obj = FetchQuestion(prefabTemplate[0]);
                obj.GetComponent<SplitCharController>().SetQuestionController(solveQuestionState, qtc, sceneObject);
                //lesson correct splitter

                GameObject corr = FetchCorrect(CorrectTemplate[0]);
                // sceneObject is assigned right after FetchCorrect. The template reads it in
                // Start, which runs on a later frame.
                corr.GetComponent<CorrectAnswerSplitTemplate>().sceneObject = sceneObject;
            }
            else if (sceneObject.question.questionTypeId == QuestionType.SPLIT_WORD.GetHashCode()) 
            {
                //lesson word splitter

                GameObject obj = FetchQuestion(prefabTemplate[1]);
                obj.GetComponent<SplitWordController>().SetQuestionController(solveQuestionState, qtc, sceneObject);
                //lesson correct splitter


                GameObject corr = FetchCorrect(CorrectTemplate[1]);
                corr.GetComponent<CorrectAnswerSplitTemplate>().sceneObject = sceneObject;
            }
        }
    }
}
