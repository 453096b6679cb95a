/*
 * Declares the scene references, answer list and split-text arrays for a letter drag-and-drop
 * question solved through ISolver.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DragDropLetterController : ISolver
{
    public Text                 question;

    public GameObject           answerDragParent;
    public GameObject           answerDropParent;
    public Button               answerPrefab; 

    public GameObject           dragFreezeText;
    public GameObject           freezeObject;
    public GameObject           dropContainerPrefab;

    private List<EntityAnswers>  mAnswerObject;
    public GameObject           soundObject;
    public SpriteButton spriteButton;
    private string[] listSplit;
    /// <summary>
    /// Starts as an empty array rather than null, so length checks and loops over it work without a
    /// null check.
    /// </summary>
    public string[] sprlitCorrectAnswer = new string[0];
    // Use this for initialization
    void Start () {
		
	}
	
    private void GenerateAnswer(){

    }
}
