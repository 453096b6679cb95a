/// <summary>
/// Contract for a question template with the same two members as ICorrectQuestionTemplate;
/// statusAnswer and index default to 0.
/// </summary>
public interface IQuestionsTemplate {
    void InstantiateQuestionController();
    void GenerateAnswer(
        EntityAnswers answerObject,
        int statusAnswer = 0, 
        int index = 0);
    }
