/// <summary>
/// Contract for a correct-answer template that sets up its question controller and builds answers;
/// callers omitting statusAnswer or index pass 0.
/// </summary>
public interface ICorrectQuestionTemplate {
    void InstantiateQuestionController();
    void GenerateAnswer(
        EntityAnswers answerObject,
        int statusAnswer = 0,
        int index = 0);
}
