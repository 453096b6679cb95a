/*
 * Lists the student's scores for the game named by gameName. On enable, old cells are cleared, the
 * loading popup is shown and a request is sent with the flag "InterActivity_Game". ConvertFromJSON
 * hides the loading popup, parses the scores and lets CheckIsHighScore flag one entry as the best.
 * It then creates one cell per entry, ordered by HIGHEST_SCORE descending and then by TIMER. A
 * "[]" reply or a NullReferenceException during that work shows the no-data object instead.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using System;
using System.Linq;
using UnityEngine;
using WebService;

public class StatisticsGameSpaceController : MonoBehaviour, JSONInterface
{
    public List<InteractivityScore> entities;
    public GameObject listGameObject;
    public GameObject cellPrefab;
    public GameObject noDataGameObject;
    public GameObject loadingPopup;

    public string gameName;

	/// <summary>
	/// Fetches statistic data.
	/// </summary>
    private void OnEnable()
    {

        ClearList();

        FetchStatisticsAssignementData();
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
    public void FetchStatisticsAssignementData()
    {
        loadingPopup.SetActive(true);
        Services connection = new Services(this, AppConstantServices.Get_Interactivity_Score, "InterActivity_Game");
        connection.addKeyValue("student_id", InformationSubscriber.id.ToString());
        connection.addKeyValue("Name_Interactivity", gameName);
        // The signature covers the student id and gameName in the same order they are sent.
        connection.addKeyValue("strID", SecurityEncryption.CreateSignatureGet(new string[] { InformationSubscriber.id.ToString(), gameName }));
        StartCoroutine(connection.CallSevicePOST());
    }

	/// <summary>
	/// Decodes server response.
	/// </summary>
    public void ConvertFromJSON(string jsonObject, string flag)
    {
        // The loading popup is hidden for every reply, whatever its flag.
        loadingPopup.SetActive(false);
        if (flag == "InterActivity_Game")
        {
            if (jsonObject != "[]")
            {
                // Only NullReferenceException is caught; for example, a "null" body deserializes
                // to a null list, which throws in CheckIsHighScore and shows no data.
                try
                {
                    print(jsonObject);

                    entities = new List<InteractivityScore>();

                    entities = JsonConvert.DeserializeObject<List<InteractivityScore>>(jsonObject);



                    CheckIsHighScore();


                    // Ties in score are ordered by the TIMER string compared as text, not as a
                    // parsed duration.
                    var sort = entities.OrderByDescending(x => x.HIGHEST_SCORE).ThenBy(x => x.TIMER);

                    foreach (InteractivityScore entity in sort)
                    {
                        GameObject cell = Instantiate(cellPrefab);
                        cell.transform.SetParent(listGameObject.transform);
                        cell.transform.localScale = Vector3.one;
                        StatisticGameScoreCell gameScoreCell = cell.transform.GetComponent<StatisticGameScoreCell>();
                        gameScoreCell.SetCellData(entity.COINS, entity.DISTANCE, entity.TIMER, entity.LAST_UPDATE, entity.HIGHEST_SCORE, entity.isHighest_Score);


                    }

                }
                catch (NullReferenceException e)
                {
                    noDataGameObject.SetActive(true);
                    if (e.Message != null)
                        Debug.Log("NullReferenceException");
                }
            }
            else
            {
                noDataGameObject.SetActive(true);
            }

        }

    }


    /// <summary>
    /// Finds the first entry with the top score, e.g. scores [40, 90, 90] give index 1, and flags
    /// it. Entries are then scanned in list order, and the first one tied on score whose TIMER
    /// parses to more seconds than the current holder's takes the flag instead, which ends the
    /// scan. The comparison covers the holder itself, which never exceeds its own time.
    /// </summary>
    private void CheckIsHighScore()
    {
        var index = System.Array.FindIndex(entities.ToArray(), x => x.HIGHEST_SCORE == ((entities.OrderByDescending(c => c.HIGHEST_SCORE)).First()).HIGHEST_SCORE);
        entities[index].isHighest_Score = true;

        foreach (var game in entities)
        {
            if (game.HIGHEST_SCORE == entities[index].HIGHEST_SCORE)
            {

                // TimeSpan.Parse reads strings like "00:01:30" as 90 seconds; a string in another
                // format makes it throw a FormatException, which the caller does not catch.
                if (TimeSpan.Parse(game.TIMER).TotalSeconds > TimeSpan.Parse(entities[index].TIMER).TotalSeconds)
                {

                    game.isHighest_Score = true;
                    entities[index].isHighest_Score = false;

                    break;
                }

            }
        }

    }

    /// <summary>
    /// Clears all active list.
    /// </summary>
    private void ClearList()
    {
        // Children are queued for destruction at the end of the frame, before any reply can add
        // new cells.
        foreach (Transform child in listGameObject.transform)
        {
            Destroy(child.gameObject);
        }
    }




}
