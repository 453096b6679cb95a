/*
 * Polls three web endpoints every ten seconds for the student identified by
 * InformationSubscriber.id and pushes the results into scene views. Moon status goes to
 * MoonController and the number of open assigned books to MoonAssignmentCounter. The assignment
 * list goes to AssignmentController, with a count shown on SatelliteView. Each request runs as its
 * own coroutine, so responses can arrive in any order and a slow request can overlap the next
 * cycle's request.
 */
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Networking;

public class RefreshData : MonoBehaviour
{
    public MoonController moon;
    public MoonAssignmentCounter moonCounter;
    public AssignmentController assignment;
    public SatelliteView assignmentsCounter;
    // Start is called before the first frame update
    void Start()
    {
        // InvokeRepeating finds the methods by their name strings, so renaming GetBookInvoker or
        // GetAssignmentsInvoker stops polling. The zero delay makes the first poll happen at
        // start.
        InvokeRepeating("GetBookInvoker", 0.0f, 10.0f);
        InvokeRepeating("GetAssignmentsInvoker", 0.0f, 10.0f);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

   
    public void GetBookInvoker()
    {
        StartCoroutine(GetBooks());
        StartCoroutine(GetAssignedBooks());
    }

    public void GetAssignmentsInvoker()
    {
        StartCoroutine(GetAssignments());
    }


    private IEnumerator GetBooks()
    {
        Debug.Log("Inside getting books");
        string uri = "https://app.example/api/LeveledReading/GetStudentMoon?studentId=" + InformationSubscriber.id.ToString();
        Debug.Log(uri);
        using (UnityWebRequest webRequest = UnityWebRequest.Get(uri))
        {

            Debug.Log(uri);
            // Request and wait for the desired page.
            yield return webRequest.SendWebRequest();

            // isNetworkError is only set for connection-level failures, so a reply with an HTTP
            // error status still goes to the parsing branch below.
            if (webRequest.isNetworkError )
            {
                Debug.Log("Something went wrong");
            }
            else
            {
                if (webRequest.downloadHandler.data != null)
                {
                    var result = System.Text.Encoding.UTF8.GetString(webRequest.downloadHandler.data);

                    Debug.Log("response is : " + result);
                    // An empty body leaves the moon as it was, while a missing data buffer resets
                    // it to 0 below.
                    if (!String.IsNullOrEmpty(result))
                    {
                        StudentMoon studentMoon = JsonConvert.DeserializeObject<StudentMoon>(result);
                        moon.SetMoon(studentMoon.MoonStatus);
                    }

                }
                else {
                    var result = string.Empty;

                    Debug.Log("response here : " + result);
                    moon.SetMoon(0);
                }
            }
        }

    }

    private IEnumerator GetAssignedBooks()
    {
        Debug.Log("Getting assigned books");
        string uri = "https://app.example/api/LeveledReading/GetStudentAssignmentStories?studentId="+InformationSubscriber.id;
        using (UnityWebRequest webRequest = UnityWebRequest.Get(uri))
        {

            // Request and wait for the desired page.
            yield return webRequest.SendWebRequest();
            if (webRequest.isNetworkError)
            {
                Debug.Log("Something went wrong");
            }
            else
            {
                if (webRequest.downloadHandler.data != null)
                {
                    var result = System.Text.Encoding.UTF8.GetString(webRequest.downloadHandler.data);

                    Debug.Log("assignd books response is : " + result);
                    if (!String.IsNullOrEmpty(result))
                    {
                        List<BookInformation> booksentity = JsonConvert.DeserializeObject<List<BookInformation>>(result);
                        // Counts books with both IsCompleted and IsWorksheet equal to 0. For
                        // example, three books where one has IsCompleted 1 give 2.
                        moonCounter.SetData(booksentity.Count(s => s.IsCompleted == 0 && s.IsWorksheet == 0));
                    }

                }
                else
                {
                    var result = string.Empty;

                    Debug.Log("response here : " + result);

                }
            }
        }

    }

    private IEnumerator GetAssignments()
    {
        string uri = string.Empty;

        // B2C students and all others are served by different endpoints, but both responses are
        // parsed as a list of Assignment.
        if (InformationSubscriber.IsB2C)
        {
            uri = "https://app.example/api/assignment/GetB2CStudentAssignments?studentId=" + InformationSubscriber.id.ToString();
        }
        else
        {
            Debug.Log("I am here");
            uri = "https://app.example/api/assignment/GetB2BAssignment?studentId=" + InformationSubscriber.id.ToString();
        }


        using (UnityWebRequest webRequest = UnityWebRequest.Get(uri))
        {

            // Request and wait for the desired page.
            yield return webRequest.SendWebRequest();
            if (webRequest.isNetworkError)
            {
            }
            else
            {
                if (webRequest.downloadHandler.data != null)
                {
                    var result = System.Text.Encoding.UTF8.GetString(webRequest.downloadHandler.data);
                    Debug.Log(result);

                    assignment.assignmentEntities = new List<Assignment>();
                    // The null-coalescing fallback replaces a null deserialisation result, such as
                    // an empty body or a literal null, with an empty list. The Count calls below
                    // then see zero instead of throwing.
                    assignment.assignmentEntities = JsonConvert.DeserializeObject<List<Assignment>>(result) ?? new List<Assignment>();
                    // Only assignments whose assignmentMode is 1 are counted.
                    assignmentsCounter.SetValues(assignment.assignmentEntities.Count(s => s.assignmentMode == 1));

                    Debug.Log("Assignments counter = " + assignment.assignmentEntities.Count(s=>s.assignmentMode == 1));
                }
            }
        }

    }


}
