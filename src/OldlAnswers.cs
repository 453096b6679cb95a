using UnityEngine;

[System.Serializable]
public class OldlAnswers
{
#pragma warning disable CS0649 
    public int ID;
    public string ANSWER_TEXT;
    public int IS_CORRECT;
    public string OBJECT_IMG;
    public string OBJECT_SOUND;
    public int ANSWER_MEDIA_ID;
    public string CORRECT_ANSWER_TEXT;
#pragma warning restore CS0649 
}
