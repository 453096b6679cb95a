/*
 * Contract that takes a question or correct-answer prefab and returns a GameObject for it.
 */
using UnityEngine;

public interface ITypeTemplate {
    GameObject FetchQuestion(GameObject questionPrefab);
    GameObject FetchCorrect(GameObject correctPrefab);
}
