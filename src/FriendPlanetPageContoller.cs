/*
 * Shows which store items and regions a friend has unlocked on the rewards planets. SetStudentId
 * must run before the object is enabled, because OnEnable posts that id with a signature and the
 * reply comes back through ConvertFromJSON. The reply switches on item objects whose names appear
 * in each entry's ITEM text and hides locked-region overlays. OnDisable hides the items and
 * re-shows every overlay, so the next friend starts from the locked state.
 */
using System.Collections.Generic;
using UnityEngine;
using EntityData;
using Newtonsoft.Json;
using UnityEngine.UI;
using UnityEngine.Networking;



/// <summary>
/// This class will be responsible for controlling frined page planet with its items
/// </summary>
public class FriendPlanetPageContoller : MonoBehaviour, WebService.JSONInterface
{
    public List<GameObject> ArabicItems;
    public List<GameObject> MathItems;
    public List<GameObject> ArabicMathItems;

    /// <summary>
    /// These are the locked-region overlays. For subject 1, region 2 maps to element 0; for subject
    /// 2, region 1 maps to element 0.
    /// </summary>
    public GameObject[] arabicPlanetLockedRegions;
    public GameObject[] arabicMathPlanetLockedRegions;

    /// <summary>
    /// Stays null until SetStudentId runs.
    /// </summary>
    private string studentId;

    private void OnEnable()
    {
        Services getItems = new Services(this, AppConstantServices.Get_V_Student_Store_Items_Status, "RewardsPlanets");
        getItems.addKeyValue("student_id", studentId);
        getItems.addKeyValue("strID", SecurityEncryption.CreateSignatureGet(studentId));
        StartCoroutine(getItems.CallSevicePOST());
    }

    public void SetStudentId(int id)
    {
        studentId = id.ToString();
    }



    private void OnDisable()
    {
        DisableObjects(ArabicItems);
        DisableObjects(MathItems);
        DisableObjects(ArabicMathItems);
        DisableObjects(arabicPlanetLockedRegions);
        DisableObjects(arabicMathPlanetLockedRegions);

    }

    /// <summary>
    /// Disable a list of objects
    /// </summary>
    /// <param name="objectPlanet"></param>
    private void DisableObjects(List<GameObject> objectPlanet)
    {
        foreach (var obj in objectPlanet)
        {
            obj.SetActive(false);
        }
    }

    /// <summary>
    /// This overload sets each object active, which puts the locked-region overlays back in place.
    /// </summary>
    private void DisableObjects(GameObject[] objectPlanet)
    {
        foreach (var obj in objectPlanet)
        {
            obj.SetActive(true);
        }
    }

    #region EXTERNAL INTERFACE IMPLEMENTATION
    public void ConvertFromJSON(string jsonObject, string flag)
    {
        // An empty JSON array leaves everything in its reset state.
        if (jsonObject != "[]")
        {
            // The service answers an expired session with this literal text, which sends the user
            // back to login.
            if (jsonObject == "Invalid Token")
            {
                SceneLoader.LoadScene("LogIn");
                return;
            }
            List<PlanetRewardsEntityData> response = JsonConvert.DeserializeObject<List<PlanetRewardsEntityData>>(jsonObject);

            foreach (PlanetRewardsEntityData item in response)
            {
                switch (item.SUBJECT_ID)
                {
                    case 1:
                        // An ITEM longer than three characters lists items. Each object whose name
                        // is a substring of it is shown, so one entry can show several objects.
                        if (item.ITEM != "0" && item.ITEM.Length > 3)
                        {
                            foreach (var obj in ArabicItems)
                            {
                                if (item.ITEM.Contains(obj.name))
                                {
                                    obj.SetActive(true);
                                }
                            }
                        }
                        else if(item.REGION != 1 && item.ITEM.Length <= 3)
                        {
                            arabicPlanetLockedRegions[(item.REGION - 2)].SetActive(false);
                        }
                        break;
                    case 2:
                        if (item.ITEM != "0" && item.ITEM.Length > 3)
                        {
                            foreach (var obj in ArabicMathItems)
                            {
                                if (item.ITEM.Contains(obj.name))
                                {
                                    obj.SetActive(true);
                                }
                            }
                        }
                        else if(item.ITEM.Length <= 3)
                        {
                            arabicMathPlanetLockedRegions[(item.REGION - 1)].SetActive(false);
                        }
                        break;

                }
            }
        }
    }
    #endregion
}
