using System;
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.Networking;

[System.Serializable]
public class EntityQuestion 
{
#pragma warning disable CS0649 
    /// <summary>
    /// Id-like values such as no, teacherId, skillId and grade are strings, while status, type and
    /// level codes are ints.
    /// </summary>
    public string no;
    public string subject;
    public string scopeSequenceId;
    public string skillDescription;
    public string questionText;
    public int status;
    public int questionTypeId;
    public string questionSupportDoc;
    public int questionMediaId;
    public string interactivity;
    public string teacherId;
    public string editorId;
    public string rejectionReason;
    public string languageEditorId;
    public int fractions;
    public string newRewards;
    public int complexityLevel;
    public string grade;
    public int P_PRACTICE_MODE;
    public string questionAudio;
    public string questionEngAudio;
    public string paragraphText;
    public string paragraphId;
    public string linkedQuestions;
    public string startTime;
    public string skillId;
    public string paragraphAudio;
#pragma warning restore CS0649 
}
