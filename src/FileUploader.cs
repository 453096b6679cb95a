using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;
using UnityEngine.Networking;

/// <summary>
/// Keeps screenshots of the student's work: SaveImage takes one (a PNG under
/// Application.persistentDataPath) of the page's current question, UpladAllFiles sends those of the
/// current question (the one answered wrong) to the upload address (AppConstantServices.UploadFileUrl)
/// under the given id and deletes them, with those of earlier questions (answered right) unsent.
/// </summary>
public class FileUploader : MonoBehaviour
{
    public List<string> savedFiles = new List<string>();
    List<PracticeEntity> savedQuestions = new List<PracticeEntity>();

    public void SaveImage(Action onSaved)
    {
        StartCoroutine(TakeScreenshot(onSaved));
    }

    public void UpladAllFiles(string id)
    {
        PracticeEntity question = GetComponent<QuestionPageManager>().mQuestionData;
        List<string> files = new List<string>();
        for (int i = 0; i < savedFiles.Count; i++)
        {
            if (savedQuestions[i] == question) files.Add(savedFiles[i]);
            else File.Delete(savedFiles[i]);
        }
        savedFiles.Clear();
        savedQuestions.Clear();
        StartCoroutine(Upload(id, files));
    }

    private IEnumerator TakeScreenshot(Action onSaved)
    {
        PracticeEntity question = GetComponent<QuestionPageManager>().mQuestionData;
        // Unity writes the capture at the end of the frame.
        yield return new WaitForEndOfFrame();
        string fileName = "Screenshot_" + InformationSubscriber.id + "_" + DateTime.Now.Ticks + ".png";
        ScreenCapture.CaptureScreenshot(fileName);
        string path = Path.Combine(Application.persistentDataPath, fileName);
        while (!File.Exists(path))
        {
            yield return null;
        }
        savedFiles.Add(path);
        savedQuestions.Add(question);
        onSaved();
    }

    /// <summary>Posts each file as multipart form data, named "&lt;id&gt;_&lt;n&gt;.png".</summary>
    private IEnumerator Upload(string id, List<string> files)
    {
        for (int i = 0; i < files.Count; i++)
        {
            string boundary = "----FileUploader" + DateTime.Now.Ticks;
            List<byte> body = new List<byte>();
            body.AddRange(Encoding.UTF8.GetBytes("--" + boundary + "\r\n"
                + "Content-Disposition: form-data; name=\"file\"; filename=\"" + id + "_" + (i + 1) + ".png\"\r\n"
                + "Content-Type: image/png\r\n\r\n"));
            body.AddRange(File.ReadAllBytes(files[i]));
            body.AddRange(Encoding.UTF8.GetBytes("\r\n--" + boundary + "--\r\n"));

            using (UnityWebRequest www = new UnityWebRequest(AppConstantServices.UploadFileUrl, "POST"))
            {
                www.uploadHandler = new UploadHandlerRaw(body.ToArray()) { contentType = "multipart/form-data; boundary=" + boundary };
                www.downloadHandler = new DownloadHandlerBuffer();
                yield return www.SendWebRequest();
                if (www.isNetworkError || www.isHttpError)
                {
                    Debug.Log("Upload " + files[i] + ": " + www.error);
                    continue;
                }
            }
            File.Delete(files[i]);
        }
    }
}
