/*
 * Two handlers: one stops this object's Animator and hides the student answer, and the other snaps
 * that answer's first child to a 90-degree Y rotation after an instant crossfade.
 */
using UnityEngine;

public class CorrectAnimationController : MonoBehaviour
{
	public void OnDisableStudent_Answer()
	{
		base.GetComponent<Animator>().enabled = false;
		SwitchTabAnswer.instance.StudentAnswerd.SetActive(value: false);
	}

	public void switchT090Degree()
	{
		SwitchTabAnswer.instance.StudentAnswerd.transform.GetChild(0).GetComponent<Animator>().CrossFade("BackStudentAnswer", 0f);
		SwitchTabAnswer.instance.StudentAnswerd.transform.GetChild(0).GetComponent<RectTransform>().rotation = Quaternion.Euler(0f, 90f, 0f);
	}
}
