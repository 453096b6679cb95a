using System;
using System.Collections;
using System.IO;
using System.Net;
using System.Threading.Tasks;
using UnityEngine;

/// <summary>
/// A small FTP client for one host ("ftp://host"): upload sends a local file to a remote name with
/// an anonymous login, on the caller's coroutines so the frame isn't held up.
/// </summary>
public class ftp
{
    private readonly string host;

    public ftp(string hostIP)
    {
        host = hostIP;
    }

    public void upload(MonoBehaviour caller, string remoteFile, string localFile)
    {
        caller.StartCoroutine(Upload(remoteFile, localFile));
    }

    private IEnumerator Upload(string remoteFile, string localFile)
    {
        Task task = Task.Run(() =>
        {
            byte[] bytes = File.ReadAllBytes(localFile);
            FtpWebRequest request = (FtpWebRequest)WebRequest.Create(host + "/" + remoteFile);
            request.Method = WebRequestMethods.Ftp.UploadFile;
            request.UseBinary = true;
            request.ContentLength = bytes.Length;
            using (Stream stream = request.GetRequestStream())
            {
                stream.Write(bytes, 0, bytes.Length);
            }
            using (WebResponse response = request.GetResponse())
            {
            }
        });
        while (!task.IsCompleted)
        {
            yield return null;
        }
        if (task.IsFaulted)
        {
            Debug.Log("ftp upload " + remoteFile + ": " + task.Exception.GetBaseException().Message);
        }
    }
}
