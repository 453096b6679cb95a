/*
 * Lists the student's assignment statistics. On enable, the old cells are cleared and a GET
 * request goes to the B2C or non-B2C endpoint depending on InformationSubscriber.IsB2C. The reply
 * is parsed, sorted newest first by ASSIGNMENT_DATE, and turned into one StatisticsAssignmentCell
 * per entry under listGameObject. The no-data object is shown on a request error or an empty
 * result and hidden again on disable.
 */
using Newtonsoft.Json;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;

/// <summary>
/// Manages the statistics assignment.
/// </summary>
public class StatisticsAssignmentController : MonoBehaviour
{
    public List<StatisticsAssignmentEntity> entities;
    public GameObject listGameObject;
    public GameObject cellPrefab;
    public GameObject noDataGameObject;

    public GameObject loadingPopup;

    /// <summary>
    /// Fetches statistics data.
    /// </summary>
    private void OnEnable()
    {
        // Old cells are queued for destruction before the new request, so a repeat visit doesn't
        // stack rows.
        ClearList();
        StartCoroutine(GetAssignmentStatisticsData());
    }

    /// <summary>
    /// Disables <see cref="noDataGameObject"/>.
    /// </summary>
    private void OnDisable()
    {
        noDataGameObject.SetActive(false);
    }

    /// <summary>
    /// Fetches data from remote server.
    /// </summary>
    /// <returns></returns>
    private IEnumerator GetAssignmentStatisticsData()
    {
        string uri = string.Empty;
        if(InformationSubscriber.IsB2C)
            uri = "https://app.example/api/assignment/GetStudentB2CAssignmentStatistics?studentId=" + InformationSubscriber.id;
        else
            uri = "https://app.example/api/assignment/GetStudentAssignmentView?studentId=" + InformationSubscriber.id;
        using (UnityWebRequest webRequest = UnityWebRequest.Get(uri))
        {
            // Request and wait for the desired page.
            yield return webRequest.SendWebRequest();
            // HTTP error statuses count as failures too, not only network errors.
            if (webRequest.isNetworkError || webRequest.isHttpError)
            {
                loadingPopup.SetActive(false);
                noDataGameObject.SetActive(true);
            }
            else if (webRequest.downloadHandler.data != null)
            {
                string strResult = System.Text.Encoding.UTF8.GetString(webRequest.downloadHandler.data);
                Debug.Log("Practice Statistics : " + strResult);
                // An empty body is treated as no data, and nothing is parsed.
                if (!string.IsNullOrEmpty(strResult))
                {
                    entities = new List<StatisticsAssignmentEntity>();

                    entities = JsonConvert.DeserializeObject<List<StatisticsAssignmentEntity>>(strResult);

                    // Dates must match day/month/year exactly, or ParseExact throws; comparing y
                    // to x puts the latest date first.
                    entities.Sort((x, y) =>
                    System.DateTime.ParseExact(y.ASSIGNMENT_DATE, "dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture)
                        .CompareTo(System.DateTime.ParseExact(x.ASSIGNMENT_DATE, "dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture))
                        );

                    // A reply of "[]" parses into an empty list and shows the no-data object.
                    if (entities.Count > 0)
                    {
                        foreach (StatisticsAssignmentEntity entity in entities)
                        {

                            GameObject cell = Instantiate(cellPrefab);
                            cell.transform.SetParent(listGameObject.transform);
                            // SetParent keeps world scale by default, so the local scale is reset
                            // to 1 to match the list.
                            cell.transform.localScale = Vector3.one;
                            StatisticsAssignmentCell statisticsAssignmentCell = cell.transform.GetComponent<StatisticsAssignmentCell>();
                            statisticsAssignmentCell.SetCellData(entity.ASSIGNMENT_DATE, entity.DIAMONDS, entity.COINS, entity.CORRECT, entity.ASSIGNMENT_TIME, entity.SUBJECT_ID, entity.ASSIGNMENT_TITLE);
                        }
                    }
                    else
                    {
                        noDataGameObject.SetActive(true);
                    }
                }
                else
                {
                    noDataGameObject.SetActive(true);
                }

                // The loading popup is hidden after either outcome of a parsed reply.
                loadingPopup.SetActive(false);
            }
        }
    }


    /// <summary>
    /// Clear all active lists.
    /// </summary>
    private void ClearList()
    {
        // Destroy is deferred to the end of the frame, so removing children while iterating them
        // does not disturb the loop.
        foreach (Transform child in listGameObject.transform)
        {
            Destroy(child.gameObject);
        }
    }


}
