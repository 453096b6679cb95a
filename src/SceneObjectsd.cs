/*
 * Serializable pair of lists that carries questions and answers together.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class SceneObjectsd
{
    public List<EntityQuestion > lQuestions;
    public List<EntityAnswers> lAnswers;
}
