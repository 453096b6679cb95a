/*
 * Builds a single-blank fill exercise. Each correct or not-correct answer becomes an input field
 * under AnswerParent, and freeze answers show as text or playable audio under FreezeParent. Start
 * also shows a support image for image questions and, for paragraph fills, splits the question
 * into a heading and a body. Setting isWrappint to 0 there makes Update rerun FixTextForUI for 101
 * frames, rebuilding the body's line breaks from the laid-out text. The default of 101 leaves that
 * pass off.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using UnityEngine.UI;

public class OneFillController : ISolver
{
	public Text Question;
	public Text questionTemp;
	public GameObject AnswerParent;
	public InputField AnswerPrefab;
	public Sprite CorrectSprite,WrongSprite,SelectSprite ;

    public Text freezeAnswer;
	public Transform FreezeParent;
	public GameObject[] KeyBoard;
	public GameObject audioPrefab;
	public GameObject freezeExtentionIamge;
	private bool checkSize;
	private List<EntityAnswers> mAnswerObject;
	/// <summary>
	/// Frame counter for the wrap pass. Update works only while it is at most 100, so starting from
	/// 0 gives 101 passes before it stops at 101.
	/// </summary>
	private int isWrappint = 101;
	void Start () {
		InformationSubscriber.practiceEntity = sceneObject;
		if (InformationSubscriber.SUBJECT_ID == (int)LANGUAG_TYPE.ENG) {
			KeyBoard [0].SetActive (true);	

		} else {
			KeyBoard [1].SetActive (true);
		}
		// Sound questions need no setup here; only image questions change the screen, by showing
		// the support image with its aspect kept.
		switch (sceneObject.question.questionMediaId) {
			case MediaType.SOUND:

				break;
			case MediaType.IMAGE:
				
				freezeExtentionIamge.GetComponent<Image>().sprite = questionTypeController.questionImageAsSupportDoc;
				freezeExtentionIamge.GetComponent<Image>().preserveAspect = true;
				freezeExtentionIamge.SetActive (true);

				break;
		}

		mAnswerObject = sceneObject.answers;
		if (sceneObject.question.questionTypeId == (int)QuestionType.PARAGRAPH_FILL) {
						// Splits at the first '\n' only, so later newlines stay in the body.
						// "Title\nA\nB" puts "Title" in questionTemp and "A\nB" in Question.
						string [] array = sceneObject.question.questionText.Split (new char [] { '\n' }, 2);
						ArabicFixer.CheckLanguage (questionTemp, array [0].TrimEnd (), InformationSubscriber.SUBJECT_ID, true, true, true);
						ArabicFixer.CheckLanguage (Question, array [1].TrimStart (), InformationSubscriber.SUBJECT_ID, true, true, true);
						// Turns on the wrap pass in Update for the paragraph body.
						isWrappint = 0;
				} else {
						print ("******* Subject is " + InformationSubscriber.SUBJECT_ID + " " + sceneObject.question.questionText);
						ArabicFixer.CheckLanguage (Question, sceneObject.question.questionText, InformationSubscriber.SUBJECT_ID, true, true, true);
				}
		if (sceneObject.question.fractions == 1) {
			ManagerFractions.FractionContoller (Question);
		}
		for (int i = 0; i < mAnswerObject.Count; i++) {
			if(mAnswerObject[i].isCorrect == AnswerType.CORRECT_ANSWER.GetHashCode()
				|| mAnswerObject[i].isCorrect == AnswerType.NOT_CORRECT_ANSWER.GetHashCode())
			{
				InputField mAnswerPrefab = Instantiate (AnswerPrefab, Vector2.zero, Quaternion.identity) as InputField;
                ShowFillType.Instance.AddFillGameObject(mAnswerPrefab);
				// Only the two Arabic subject ids compare against the ArabicFixer.Fix form; other
				// subjects use the raw correctAnswerText.
				if(InformationSubscriber.SUBJECT_ID == (int)LANGUAG_TYPE.ARABI || InformationSubscriber.SUBJECT_ID == (int)LANGUAG_TYPE.ARABI_ENG ) {
					mAnswerPrefab.gameObject.AddComponent<UtilityFillNumberType>().CorrectAnswer = ArabicFixer.Fix(mAnswerObject[i].correctAnswerText);
				}else{
					mAnswerPrefab.gameObject.AddComponent<UtilityFillNumberType>().CorrectAnswer = mAnswerObject[i].correctAnswerText ;
				}
				mAnswerPrefab.gameObject.GetComponent<UtilityFillNumberType>().question_type_id = sceneObject.question.questionTypeId ;
				mAnswerPrefab.gameObject.GetComponent<UtilityFillNumberType>().SelectSprite = SelectSprite;
                mAnswerPrefab.gameObject.GetComponent<UtilityFillNumberType>().solver = this;
				mAnswerPrefab.transform.SetParent(AnswerParent.transform, false);
				SwitchTabAnswer.instance.WrongButton.Add(mAnswerPrefab.gameObject);	
				SwitchTabAnswer.instance.CorrectSprite = CorrectSprite;
				SwitchTabAnswer.instance.WrongSprite = WrongSprite;	
			}else if(mAnswerObject[i].isCorrect == AnswerType.FREEZE_ANSWER.GetHashCode()){
				// Text and missing-number freeze answers also reposition the question box. This
				// happens once per such answer, with the same values each time.
				if (mAnswerObject [i].answerMediaId == MediaType.MISSING_NUMBER || mAnswerObject [i].answerMediaId == MediaType.TEXT) {
					DynamicFillQuestion();
					Text freezeAnswerTextType = Instantiate (freezeAnswer, FreezeParent) as Text;
					freezeAnswerTextType.GetComponent<RectTransform> ().localScale = new Vector3 (1f, 1f, 1f);
						ArabicFixer.CheckLanguage(freezeAnswerTextType, mAnswerObject[i].answerText , InformationSubscriber.SUBJECT_ID, false, true, true);
						questionTypeController.GetAudioAnswer(new AudioAnswerEntity(freezeAnswerTextType.gameObject, mAnswerObject[i].answerTextAudio, null, null, i));
				} else if (mAnswerObject [i].answerMediaId == MediaType.SOUND) {
					GameObject audioObj = Instantiate (audioPrefab, FreezeParent) as GameObject;
					audioObj.GetComponent<RectTransform> ().localScale = new Vector3 (1f, 1f, 1f);
					// Sound answers take their clip by answer index i from the preloaded list.
					GetAudio(audioObj, mAnswerObject [i].objectSound, i);
				}
			}
		}
	}

	/// <summary>
	/// Assigns the clip at idx only when url is non-empty. url is not loaded itself; it only gates
	/// the lookup in answersAudioAsObjectSound and the colour change.
	/// </summary>
	public void GetAudio(GameObject gameAudio, string url, int idx){
		if (!string.IsNullOrEmpty (url)) {
					gameAudio.GetComponent<AudioSource> ().clip = questionTypeController.answersAudioAsObjectSound [idx];
					ManagerAnswerButton.ChangeColorAnswer(gameAudio.GetComponent<Image>());
		}
	}

	private void DynamicFillQuestion(){
		// Devices over 7.5 inches diagonal place the box at y -0.5, and smaller ones at y 70.
		// Anchors, size and scale are the same for both.
		checkSize = (SceneLoader.DeviceDiagonalSizeInInches () > 7.5f);
		if (checkSize) {
			Question.GetComponent<RectTransform>().anchoredPosition = new Vector2(0,-0.5f);
			Question.GetComponent<RectTransform>().sizeDelta = new Vector2(-4,4.5f);
			Question.GetComponent<RectTransform> ().anchorMin = new Vector2 (0.0633f,.747f);
			Question.GetComponent<RectTransform> ().anchorMax = new Vector2 (0.933f, .874f);
			Question.GetComponent<RectTransform> ().localScale = new Vector3 (1, 1, 1);
		} else {
			Question.GetComponent<RectTransform>().anchoredPosition = new Vector2(0,70);
			Question.GetComponent<RectTransform>().sizeDelta = new Vector2(-4,4.5f);
			Question.GetComponent<RectTransform> ().anchorMin = new Vector2 (0.0633f,.747f);
			Question.GetComponent<RectTransform> ().anchorMax = new Vector2 (0.933f, .874f);
			Question.GetComponent<RectTransform> ().localScale = new Vector3 (1, 1, 1);
		}
	}

	public void SetParagraph(string par)
	{
		Question.text = par;
	}

	private void Update()
	{
		if( isWrappint <= 100 ) {
		FixTextForUI();
		isWrappint++;
		}
	}

    /// <summary>
    /// Each source line is word-reversed and laid out, then every wrapped line is reversed back. If
    /// "A B C D" wraps two words per line, it is laid out as "D C" and "B A" and comes back as "C
    /// D\nA B".
    /// </summary>
    private void FixTextForUI()
    {
        if (!string.IsNullOrEmpty(Question.text) && Question != null)
        {
            // Windows line ends are removed outright, which joins those lines; only a bare '\n'
            // splits the text.
            Question.text = Question.text.Replace("\r\n", string.Empty);
            string newText = string.Empty;
            string[] lines = Question.text.Split('\n');
            Question.text = string.Empty;

            for (int i = 0; i < lines.Length; i++)
            {
                string[] words = lines[i].Split(' ');
                System.Array.Reverse(words);
                // The reversed line is assigned so the Text component wraps it.
                // ForceUpdateCanvases then refreshes cachedTextGenerator so its lines match this
                // text before they are read.
                Question.text = string.Join(" ", words);

                Canvas.ForceUpdateCanvases();

                for (int j = 0; j < Question.cachedTextGenerator.lineCount; j++)
                {
                    int startCharIdx = Question.cachedTextGenerator.lines[j].startCharIdx;
                    // Each wrapped line runs to the start of the next one, or to the text end for
                    // the last line. Trailing spaces are therefore included, and the Trim below
                    // removes them.
                    int endCharIdx = j == Question.cachedTextGenerator.lines.Count - 1 ? Question.text.Length : Question.cachedTextGenerator.lines[j + 1].startCharIdx;
                    int length = endCharIdx - startCharIdx;

                    string[] words2 = Question.text.Substring(startCharIdx, length).Split(' ');
                    System.Array.Reverse(words2);
                    newText += string.Join(" ", words2).Trim() + '\n';

                }

                Canvas.ForceUpdateCanvases();
            }

            // newText gathers every rebuilt line from all source lines, and only the final '\n' is
            // dropped.
            Question.text = newText.TrimEnd('\n');
        }

    }

}
