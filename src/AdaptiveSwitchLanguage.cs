/*
 * Passes the inspector text and subject id to ArabicFixer for the Text component on this object
 * when the scene starts.
 */
using UnityEngine;
using UnityEngine.UI;

public class AdaptiveSwitchLanguage : MonoBehaviour
{
	public string txt;

	public int subjcet_id;

	private void Start()
	{
		ArabicFixer.CheckLanguage(base.gameObject.GetComponent<Text>(), txt, subjcet_id, onlyText: false, alignmentLeft: true, alignmentCenter: true);
	}
}
