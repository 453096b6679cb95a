/*
 * Holds adaptive-practice state for a single scene instance: question lists split into three
 * difficulty buckets, app settings parsed from a web response, and a request that writes a
 * student's skill counters back to the server. Awake publishes the component through the static
 * Instance, so other code can reach it only after Awake has run. Web responses come back through
 * ConvertFromJSON, and the flag string that arrives with each response decides how it is handled.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using UnityEngine;

public class AdaptiveQuestion : MonoBehaviour, WebService.JSONInterface
{
	public static AdaptiveQuestion Instance;

	public Dictionary<string, string> mDataSettings = new Dictionary<string, string>();

	public List<PracticeEntity> Easy = new List<PracticeEntity>();

	public List<PracticeEntity> Medium = new List<PracticeEntity>();

	public List<PracticeEntity> Hard = new List<PracticeEntity>();

	private AdaptiveLevel mADAPTIVE_LEVEL;

	private void Awake()
	{
		Instance = this;
	}

	private void Start()
	{
	}

	/// <summary>
	/// Returns the question number of the first Easy entry. When Easy is empty, a fixed fallback
	/// string is returned instead.
	/// </summary>
	public string GetQuestionId()
	{
		foreach (PracticeEntity item in Easy)
		{
			return item.question.no;
		}
		return "911";
	}

	private void IncreasSkill(PracticeEntity skill)
	{
		switch (skill.question.complexityLevel)
		{
		case 11:
			break;
		case 12:
			break;
		case 13:
			break;
		}
	}

	private void DecreaseSkill(PracticeEntity skill)
	{
	}

	private void UpdateStudenSkills(int scopeSequenceId, int complextiyLevel, int correct, int wrong)
	{
		Services services = new Services(this, AppConstantServices.Update_DataV3, "UdateStudentSkill");
		services.addKeyValue("nTableName", "STUDENT_SKILLS");
		services.addKeyValue("studentId", InformationSubscriber.id.ToString());
		services.addKeyValue("deviceToken", InformationSubscriber.DeviceToken);
		// For correct 3, wrong 1 and level 12 the set clause becomes "CORRECT=
		// 3,WRONG=1,COMPLEXITY_LEVEL= 12", and the condition limits it to the row whose
		// SCOPE_SEQUENCE_ID matches.
		services.addKeyValue("nSetValues", "CORRECT= " + correct + ",WRONG=" + wrong + ",COMPLEXITY_LEVEL= " + complextiyLevel);
		services.addKeyValue("nCondition", "SCOPE_SEQUENCE_ID=" + scopeSequenceId);
		services.addKeyValue("strID", SecurityEncryption.CreateSignatureInsertUpdateGetALL());
		StartCoroutine(services.CallSevicePOST());
	}

	public void CallStudentSkill()
	{
	}

	private void CallAppSetting()
	{
	}

	public void ConvertFromJSON(string jsonObject, string flag)
	{
		if (flag == "AppSettings")
		{
			List<AppSettings> list = JsonConvert.DeserializeObject<List<AppSettings>>(jsonObject);
			foreach (AppSettings item in list)
			{
				// Entries with a null key are skipped. For a repeated key the first value kept
				// wins, so later settings never overwrite earlier ones.
				if (item.APP_KEY != null && !mDataSettings.ContainsKey(item.APP_KEY))
				{
					mDataSettings.Add(item.APP_KEY, item.KEY_VALUE);
				}
			}
		}
	}
}
