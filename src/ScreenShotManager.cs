/*
 * Uploads a saved screenshot once it appears on disk, and otherwise tidies the drawing UI. Update
 * waits until canDelete is set and the file under persistentDataPath exists. It then hands the
 * file to UploadFileCo once and clears the flag.
 */
using System.IO;
using UnityEngine;


public class ScreenShotManager : MonoBehaviour
{

    private bool canDelete;
    FileInfo fileInfo;
    ftp ftpClient;
    string path=string.Empty;
    string fileName = string.Empty;

    // Start is called before the first frame update
    void Start()
    {
    }


    public void StopDrawing()
    {
        GetComponent<StatusGameObject>().HideGameObject();
    }

    // Update is called once per frame
    void Update()
    {
        if (canDelete && File.Exists(Application.persistentDataPath+"/" + path))
        {
     
            UploadFileCo(path);
            canDelete = false;

        }
    }

    public void CleanYourDirt() {
        GetComponent<MakeDrawing>().StopDrawing();
        GetComponent<StatusGameObject>().HideGameObject();
    }


    private void UploadFileCo(string localFileName)
    {
        // Only lesson practice mode uploads over FTP and records the uploaded name. Any other mode
        // clears the recorded name and closes the drawing through MakeDrawing and
        // StatusGameObject.
        if(InformationSubscriber.PRACTICE_MODE == (int)InformationSubscriber.enumModePractice.LESSON)
        {
            ftpClient = new ftp("ftp://203.0.113.10");
            InformationSubscriber.SCREEN_SHOT_NAME = fileName + ".png";
            ftpClient.upload(this, fileName + ".png", Application.persistentDataPath + "/" + path);
        }
        else
        {
            InformationSubscriber.SCREEN_SHOT_NAME = string.Empty;
            CleanYourDirt();
        }
    }


}
