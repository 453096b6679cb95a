   // QuestionData.cs 
using UnityEngine;

/// <summary>
/// Serializable lets Unity store and edit these public fields inside other serialized objects.
/// </summary>
[System.Serializable]
 public class QuestionData {
    public string  text              = string.Empty;
    public Sprite   image;
    public int AnswerNum;
    public int AnswerNumAssist;

     public AnswerData[] Answers; 
 }

/// <summary>
/// AnswerData repeats QuestionData's fields without a nested answer array.
/// </summary>
[System.Serializable]
public class AnswerData {  
    public string  text              = string.Empty;
    public Sprite   image;
    public int AnswerNum;
    public int AnswerNumAssist;
}
