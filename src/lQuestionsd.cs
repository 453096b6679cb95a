/*
 * Serializable question with upper-case names for subject, skill, text, status, type, support
 * document, media id, interactivity and fractions.
 */
using UnityEngine;

[System.Serializable]
public class lQuestionsd
{
    public int NO;
    public string SUBJECT;
    public string SKILL_DESCRIPTION;
    public string QUESTION_TEXT;
    public int STATUS;
    public int QUESTION_TYPE_ID;
    public string QUESTION_SUPPORT_DOC;
    public int QUESTION_MEDIA_ID;
    public string INTERACTIVITY;
    public int FRACTIONS;
}
