/*
 * Builds a shelf segment of book tiles from a web request, and holds the DTOs that requests in
 * this program deserialize into. GetBooks downloads a JSON array of stories for a fixed student
 * and level, parses it with Newtonsoft into BookInformation objects and creates one bookObject
 * prefab under booksContainer for each entry. FillSegment is the method BookShelfController calls
 * on each new segment.
 */
using Newtonsoft.Json;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;

public class BookSegment : MonoBehaviour
{
    public List<GameObject> books;
    public List<BookInfo> bookInfos;
    public GameObject bookObject;
    public Transform booksContainer, subCategoriesContainer;

    public void FillSegment()
    {
    }

    /// <summary>
    /// This is a coroutine and must be started with StartCoroutine. A network or HTTP error is only
    /// logged, and an empty body skips parsing. A non-empty body must be a JSON array, or
    /// DeserializeObject throws and the coroutine stops.
    /// </summary>
    IEnumerator GetBooks()
    {
        Debug.Log("Inside getting books");

        var uri = "https://app.example/api/LeveledReading/GetStudentStories" +
                    "?studentId=" + "11472" +
                    "&level=" + 1;

        Debug.Log(uri);
        using (UnityWebRequest webRequest = UnityWebRequest.Get(uri))
        {
            Debug.Log(uri);
            // Request and wait for the desired page.
            yield return webRequest.SendWebRequest();


            if (webRequest.isNetworkError || webRequest.isHttpError)
            {
                Debug.Log("Something went wrong");
            }
            else
            {
                if (webRequest.downloadHandler.data != null)
                {
                    string response = System.Text.Encoding.UTF8.GetString(webRequest.downloadHandler.data);


                    Debug.Log("response is : " + response);
                    if (!string.IsNullOrEmpty(response))
                    {
                        List<BookInformation> bookInfo = JsonConvert.DeserializeObject<List<BookInformation>>(response);
                        foreach (BookInformation item in bookInfo)
                        {
                            // Each tile is created from the prefab and parented to booksContainer.
                            // Only the level description is logged; nothing from item is written
                            // onto the tile here.
                            GameObject obj = Instantiate(bookObject, booksContainer);
                            Debug.Log(item.LevelDescription);
                        }
                    }
                }
                else
                {
                    string s = System.Text.Encoding.UTF8.GetString(webRequest.downloadHandler.data);


                    Debug.Log("response here : " + s);

                }
            }
        }
    }
}

/// <summary>
/// Shape of one story entry in the GetStudentStories response. Newtonsoft fills these properties by
/// matching JSON names, so renaming a property stops it binding.
/// </summary>
public class BookInformation
{
    public int StoryId { get; set; }
    public string URL { get; set; }
    public string Name { get; set; }
    public string Description { get; set; }
    public int Level { get; set; }
    public int StudentLevel { get; set; }
    public string CoverImage { get; set; }

    public int IsCompleted { get; set; }
    public int AssignmentId { get; set; }

    public string LevelDescription { get; set; }

    public int NumberOfPages { get; set; }
    public bool ComingSoon { get; set; }

    public int IsWorksheet { get; set; }
    public int AudioRecord { get; set; }
    public int HasAudio { get; set; }

}

public class StudentMoon
{
    public int MoonStatus { get; set; }
    public int MoonLevel { get; set; }
}
