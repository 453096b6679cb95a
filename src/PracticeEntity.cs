/*
 * Serializable holder pairing one question with its answer list.
 */
using UnityEngine;

[System.Serializable]
public class PracticeEntity
{
	public EntityQuestion question;
	/// <summary>
	/// Starts empty rather than null.
	/// </summary>
	public System.Collections.Generic.List<EntityAnswers> answers = new System.Collections.Generic.List<EntityAnswers>();
}
