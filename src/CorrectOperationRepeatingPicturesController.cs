/*
 * Only holds a PracticeEntity; Start and Update are empty.
 */
using UnityEngine;

public class CorrectOperationRepeatingPicturesController : MonoBehaviour
{
	public PracticeEntity sceneObject;
	private void Start()
	{
	}
	private void Update()
	{
	}
}
