/*
 * Rebuilds the leveled reading statistics list each time the object is enabled. OnEnable destroys
 * the old rows and starts a coroutine that requests the current student's story statistics and
 * parses the JSON into StatisticsLeveledReadingEntity records. It then creates one cell per record
 * and looks up each cover by StoryId from the BookIdsAndCovers component on cover. A failed
 * request, an empty body or an empty list shows noDataGameObject, which OnDisable hides again.
 */
using Newtonsoft.Json;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;


public class StatisticsLeveledReadingController : MonoBehaviour
{
    public List<StatisticsLeveledReadingEntity>  entities; 
    public GameObject listGameObject, cellPrefab;
    public GameObject noDataGameObject;

    public GameObject loadingPopup;

    public GameObject cover;

    private void OnEnable()
    {
        
        // Unity defers Destroy until the end of the frame, and new rows are only added after the
        // request has completed at a later yield, so old and new rows do not mix.
        ClearList();
       
        StartCoroutine(GetLeveledReadingStatisticsData());
        
    }

    private void OnDisable() {
        noDataGameObject.SetActive(false);
    }

    IEnumerator GetLeveledReadingStatisticsData()
    {
        
        // The student id from InformationSubscriber is appended as the studentId query value.
        string uri = "https://school-api.example/api/LeveledReading/GetStoryStatistics?studentId=" + InformationSubscriber.id.ToString();
        using (UnityWebRequest webRequest = UnityWebRequest.Get(uri))
        {
            yield return webRequest.SendWebRequest();
            // On a network or HTTP error the loading popup is hidden and the no-data message is
            // shown.
            if (webRequest.isNetworkError || webRequest.isHttpError)
            {
                loadingPopup.SetActive(false);
                noDataGameObject.SetActive(true);
            }
            else
            {
                // With null data nothing below runs, so the loading popup is left as it is.
                if (webRequest.downloadHandler.data != null)
                {
                    string downloadedData = System.Text.Encoding.UTF8.GetString(webRequest.downloadHandler.data);
                    Debug.Log("Story Statistics : " + downloadedData);
                    if (!string.IsNullOrEmpty(downloadedData))
                    {
                       
                        entities = new List<StatisticsLeveledReadingEntity>();
                        // The list created on the line above is replaced by the deserialized one.
                        entities = JsonConvert.DeserializeObject<List<StatisticsLeveledReadingEntity>>(downloadedData);
                        if (entities.Count > 0)
                        {
                            foreach (StatisticsLeveledReadingEntity entity in entities)
                            {
                                GameObject g = Instantiate(cellPrefab);
                                // SetParent keeps the world position by default, which can change
                                // the local scale under a scaled parent, so the scale is reset to
                                // one right after.
                                g.transform.SetParent(listGameObject.transform);
                                g.transform.localScale = Vector3.one;

                                StatisticsLeveledReadingCell s = g.transform.GetComponent<StatisticsLeveledReadingCell>();
                                Sprite mCover = cover.GetComponent<BookIdsAndCovers>().GetCover(entity.StoryId);

                                s.SetCellData(entity.ReadingDate,
                                    entity.Coins,
                                    entity.TotalCorrect,
                                    entity.TimeSpent,
                                    entity.StoryName,
                                    entity.IsAssignment,
                                    mCover
                                    );
                            }
                        }else
                        {
                            noDataGameObject.SetActive(true);
                        }
                        
                    }else
                    {
                        noDataGameObject.SetActive(true);
                    }
                    // The popup is hidden in both the filled and the empty case once a body has
                    // been read.
                    loadingPopup.SetActive(false);
                }
            }
        }
        
    }

    private void ClearList()
    {
        foreach (Transform child in listGameObject.transform)
        {
            GameObject.Destroy(child.gameObject);
        }
    }
}
