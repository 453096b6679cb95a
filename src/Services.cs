using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.Networking;
using WebService;

/// <summary>
/// Client for the legacy web services (ServiceApp.asmx ops and a few REST paths). The pairs added
/// with addKeyValue go as the form of a POST or the query of a GET; the reply text is handed to the
/// caller's ConvertFromJSON with the flag given here. Each Call* method is a coroutine.
/// </summary>
public class Services
{
    private JSONInterface mCaller;
    private string mUrl;
    private string mFlag;
    private List<KeyValuePair<string, string>> mValues = new List<KeyValuePair<string, string>>();

    public Services(JSONInterface caller, string url, string flag)
    {
        mCaller = caller;
        mUrl = url;
        mFlag = flag;
    }

    public void addKeyValue(string key, string value)
    {
        mValues.Add(new KeyValuePair<string, string>(key, value));
    }

    /// <summary>
    /// Posts the pairs as a form to the URL.
    /// </summary>
    public IEnumerator CallSevicePOST()
    {
        WWWForm form = new WWWForm();
        foreach (KeyValuePair<string, string> pair in mValues)
        {
            form.AddField(pair.Key, pair.Value ?? string.Empty);
        }
        using (UnityWebRequest webRequest = UnityWebRequest.Post(mUrl, form))
        {
            yield return webRequest.SendWebRequest();
            Answer(webRequest);
        }
    }

    /// <summary>
    /// Gets the URL with the pairs appended to its query string.
    /// </summary>
    public IEnumerator CallSeviceGET()
    {
        string uri = mUrl;
        foreach (KeyValuePair<string, string> pair in mValues)
        {
            uri += (uri.Contains("?") ? "&" : "?") + pair.Key + "=" + UnityWebRequest.EscapeURL(pair.Value ?? string.Empty);
        }
        using (UnityWebRequest webRequest = UnityWebRequest.Get(uri))
        {
            yield return webRequest.SendWebRequest();
            Answer(webRequest);
        }
    }

    /// <summary>
    /// Posts the JSON text (for example a list of ids) as the request body.
    /// </summary>
    public IEnumerator CallSevicePOSTList(string json)
    {
        using (UnityWebRequest webRequest = new UnityWebRequest(mUrl, "POST"))
        {
            webRequest.uploadHandler = new UploadHandlerRaw(Encoding.UTF8.GetBytes(json));
            webRequest.downloadHandler = new DownloadHandlerBuffer();
            webRequest.SetRequestHeader("Content-Type", "application/json");
            yield return webRequest.SendWebRequest();
            Answer(webRequest);
        }
    }

    /// <summary>
    /// Hands the reply to the caller, without the .asmx XML wrapper. A failed request is only
    /// logged: the caller is not called.
    /// </summary>
    private void Answer(UnityWebRequest webRequest)
    {
        if (webRequest.isNetworkError || webRequest.isHttpError)
        {
            Debug.Log("Service " + mFlag + " failed: " + webRequest.error);
            return;
        }
        string json = webRequest.downloadHandler.text;
        WebServiceCaller.ReplaceString(ref json);
        mCaller.ConvertFromJSON(json, mFlag);
    }
}
