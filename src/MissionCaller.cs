/*
 * Fetches the student's assignments from the web service every time this component is enabled and
 * shows how many there are. The response arrives in ConvertFromJSON under the "Assignment" flag
 * and is parsed into the static Assignment list. The list is then sorted by id with the highest
 * first, and its count is written to CounterAssignment.
 */
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.UI;

public class MissionCaller : MonoBehaviour, WebService.JSONInterface
{
	public static MissionCaller instance;

	public static List<Assignment> Assignment;

	public Text CounterAssignment;

	private void Awake()
	{
		instance = this;
	}

	private void OnEnable()
	{
		CallMession();
	}

	public void CallMession()
	{
		// Any cached list is dropped first, so each call goes on to request fresh data.
		if (Assignment != null)
		{
			Assignment = null;
		}
		if (Assignment == null)
		{
			Services services = new Services(this, AppConstantServices.Get_V_Assignment_Master, "Assignment");
			services.addKeyValue("subscriber_id", InformationSubscriber.id.ToString());
			services.addKeyValue("id", InformationSubscriber.id.ToString());
			services.addKeyValue("strID", SecurityEncryption.CreateSignatureGet(InformationSubscriber.id.ToString(), InformationSubscriber.id.ToString()));
			StartCoroutine(services.CallSevicePOST());
		}
		else
		{
			CounterAssignment.text = Assignment.Count.ToString();
		}
	}

	public void ConvertFromJSON(string jsonObject, string flag)
	{
		if (!(flag == "Assignment"))
		{
			return;
		}
		if (!(jsonObject != "[]" || jsonObject != null))
		{
			OnEnable();
			return;
		}
		Assignment = JsonConvert.DeserializeObject<List<Assignment>>(jsonObject);
		Assignment = Assignment.OrderByDescending((Assignment x) => x.id).ToList();
		CounterAssignment.text = Assignment.Count.ToString();
	}
}
