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
}
