using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.Networking;

/// <summary>
/// Answer record bound from JSON; isCorrect is an int here.
/// </summary>
[System.Serializable]
public class EntityAnswers
{

    public int id;
    public string answerText;
    public int isCorrect;
    public string objectImg;
    public string objectSound;
    public int answerMediaId;
    public string correctAnswerText;
    public string answerTextAudio;

    // Same numbers as the global AnswerType, which the other question types compare isCorrect with.
    public enum AnswerType { CORRECT_ANSWER = (int)global::AnswerType.CORRECT_ANSWER, NOT_CORRECT_ANSWER = (int)global::AnswerType.NOT_CORRECT_ANSWER }
}
