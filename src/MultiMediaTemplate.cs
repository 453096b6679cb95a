/*
 * Chooses, by question type, which question prefab and which correct-answer prefab to create, then
 * hands both of them the scene data. SetData compares questionTypeId with eight QuestionType
 * values in turn. On a match, it fetches prefabTemplate and correctTemplate at the same index and
 * starts that question's controller with SetQuestionController. It then gives the correct-answer
 * prefab its sceneObject before calling that prefab's SetData. A type that matches none of the
 * eight creates nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class MultiMediaTemplate : GenerateType
{
	/// <summary>
	/// Indexed by position: 0 AUDIO_CLICK_TYPE, 1 IMAGE_CLICK_MEDIA, 2 IMAGE_VERTICAL_CLICK_MEDIA,
	/// 3 TEXT_CLICK_MEDIA, 4 TEXT_EXTENSION_MEDIA, 5 CLEAR_IMAGE_MEDIA, 6 SHORT_CLICK_IMG, 7
	/// TEXT_EXTENSION_MEDIAR; each entry must carry the controller its branch reads.
	/// </summary>
	public GameObject[] prefabTemplate;
	/// <summary>
	/// Parallel to prefabTemplate, entry n is the correct-answer prefab for the same type; every
	/// entry uses CorrectMultiMediaTemplate except index 6, which uses
	/// CorrectMultiMediaAnswerTemplate.
	/// </summary>
	public GameObject[] correctTemplate;

	public void SetData (QuestionTypeController qtc, PracticeEntity sceneObject, SolveQuestionState solveQuestionState)
	{
		// GetHashCode on an enum returns its underlying integer, so each test compares raw type
		// ids.
		if (sceneObject.question.questionTypeId == QuestionType.AUDIO_CLICK_TYPE.GetHashCode ()) {
			GameObject question = FetchQuestion (prefabTemplate [0]);
			// Audio questions use AudioMediaController; the image types at slots 1, 2 and 5 use
			// SpriteMediaController, and the text types at 3, 4 and 7 use TextMediaController.
			question.GetComponent<AudioMediaController> ().SetQuestionController (solveQuestionState, qtc, sceneObject);          
			GameObject correctPrefabMulti = FetchCorrect (correctTemplate [0]);
			// sceneObject is assigned before SetData, so the correct-answer template already has
			// the question data when it builds.
			correctPrefabMulti.GetComponent<CorrectMultiMediaTemplate> ().sceneObject = sceneObject;
			correctPrefabMulti.GetComponent<CorrectMultiMediaTemplate> ().SetData (qtc);          
		} else if (sceneObject.question.questionTypeId == QuestionType.IMAGE_CLICK_MEDIA.GetHashCode ()) {
			GameObject question = FetchQuestion (prefabTemplate [1]);
			question.GetComponent<SpriteMediaController> ().SetQuestionController (solveQuestionState, qtc, sceneObject);          
			GameObject correctPrefabMulti = FetchCorrect (correctTemplate [1]);
			correctPrefabMulti.GetComponent<CorrectMultiMediaTemplate> ().sceneObject = sceneObject;
			correctPrefabMulti.GetComponent<CorrectMultiMediaTemplate> ().SetData (qtc);          
		} else if (sceneObject.question.questionTypeId == QuestionType.IMAGE_VERTICAL_CLICK_MEDIA.GetHashCode ()) {
			// The vertical image type reuses SpriteMediaController and differs from slot 1 only in
			// the prefab.
			GameObject question = FetchQuestion (prefabTemplate [2]);
			question.GetComponent<SpriteMediaController> ().SetQuestionController (solveQuestionState, qtc, sceneObject);          
			GameObject correctPrefabMulti = FetchCorrect (correctTemplate [2]);
			correctPrefabMulti.GetComponent<CorrectMultiMediaTemplate> ().sceneObject = sceneObject;
			correctPrefabMulti.GetComponent<CorrectMultiMediaTemplate> ().SetData (qtc);          
		} else if (sceneObject.question.questionTypeId == QuestionType.TEXT_CLICK_MEDIA.GetHashCode ()) {
			GameObject question = FetchQuestion (prefabTemplate [3]);
			question.GetComponent<TextMediaController> ().SetQuestionController (solveQuestionState, qtc, sceneObject);          
			GameObject correctPrefabMulti = FetchCorrect (correctTemplate [3]);
			correctPrefabMulti.GetComponent<CorrectMultiMediaTemplate> ().sceneObject = sceneObject;
			correctPrefabMulti.GetComponent<CorrectMultiMediaTemplate> ().SetData (qtc);
		} else if (sceneObject.question.questionTypeId == QuestionType.TEXT_EXTENSION_MEDIA.GetHashCode ()) {
			// Both text extension types use TextMediaController, at slot 4 here and at slot 7 in
			// the last branch.
			GameObject question = FetchQuestion (prefabTemplate [4]);
			question.GetComponent<TextMediaController> ().SetQuestionController (solveQuestionState, qtc, sceneObject);          
			GameObject correctPrefabMulti = FetchCorrect (correctTemplate [4]);
			correctPrefabMulti.GetComponent<CorrectMultiMediaTemplate> ().sceneObject = sceneObject;
			correctPrefabMulti.GetComponent<CorrectMultiMediaTemplate> ().SetData (qtc);
		} else if (sceneObject.question.questionTypeId == QuestionType.CLEAR_IMAGE_MEDIA.GetHashCode ()) {
			GameObject question = FetchQuestion (prefabTemplate [5]);
			question.GetComponent<SpriteMediaController> ().SetQuestionController (solveQuestionState, qtc, sceneObject);          
			GameObject correctPrefabMulti = FetchCorrect (correctTemplate [5]);
			correctPrefabMulti.GetComponent<CorrectMultiMediaTemplate> ().sceneObject = sceneObject;
			correctPrefabMulti.GetComponent<CorrectMultiMediaTemplate> ().SetData (qtc);
		} else if (sceneObject.question.questionTypeId == QuestionType.SHORT_CLICK_IMG.GetHashCode ()) {
			GameObject question = FetchQuestion (prefabTemplate [6]);
			// The only branch that pairs MeidaRepeatingAnswerController with a
			// CorrectMultiMediaAnswerTemplate.
			question.GetComponent<MeidaRepeatingAnswerController> ().SetQuestionController (solveQuestionState, qtc, sceneObject);          
			GameObject correctPrefabMeidaRepeat = FetchCorrect (correctTemplate [6]);
			correctPrefabMeidaRepeat.GetComponent<CorrectMultiMediaAnswerTemplate> ().sceneObject = sceneObject;
			correctPrefabMeidaRepeat.GetComponent<CorrectMultiMediaAnswerTemplate> ().SetData (qtc);
		} else if (sceneObject.question.questionTypeId == QuestionType.TEXT_EXTENSION_MEDIAR.GetHashCode ()) {
			GameObject question = FetchQuestion (prefabTemplate[7]);
			question.GetComponent<TextMediaController> ().SetQuestionController(solveQuestionState, qtc, sceneObject);
			GameObject correctPrefabMulti = FetchCorrect(correctTemplate[7]);
			correctPrefabMulti.GetComponent<CorrectMultiMediaTemplate>().sceneObject = sceneObject;
			correctPrefabMulti.GetComponent<CorrectMultiMediaTemplate>().SetData(qtc);         
		}
	}
}
