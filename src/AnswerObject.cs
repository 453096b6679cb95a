/// <summary>
/// An on-screen answer that adds an id, answer text, a string correctness flag, correct and wrong
/// images and correct-answer text to ThingObject's display fields.
/// </summary>
public class AnswerObject : ThingObject
{

    public int id { get; set; }
    public string answer { get; set; }
    public string isCorrect { get; set; }
    public string correctImage { get; set; }
    public string wrongImage { get; set; }
    public int answerId { get; set; }

    public string correctAnswerText { get; set; }
}
