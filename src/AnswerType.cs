/// <summary>
/// What an answer entry is, as the server sends it in EntityAnswers.isCorrect; the question types
/// compare isCorrect with these numbers (GetHashCode or an int cast).
/// </summary>
public enum AnswerType
{
    /// <summary>A frozen entry: part of the question shown as given (isCorrect -1).</summary>
    FREEZE_ANSWER = -1,
    /// <summary>A right answer (isCorrect 1).</summary>
    CORRECT_ANSWER = 1,
    /// <summary>A wrong answer (isCorrect 2).</summary>
    NOT_CORRECT_ANSWER = 2
}
