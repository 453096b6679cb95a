/*
 * Shows a game's end-of-run results, computes the score, keeps a local high score and reports the
 * results and coins to a web service. Start clears the stored high score and asks the server for
 * the player's best. The reply comes back through ConvertFromJSON, matched by its flag, stores
 * that value and runs DelayStart. DelayStart fills the labels, raises the high score if it was
 * beaten, and posts a coin update and a score insert. The score insert's reply starts a fresh
 * login, and that reply refreshes the shared player data and saved preferences.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using WebService;                                                               

/// <summary>
/// Implements JSONInterface so that every Services request created here passes its reply back to
/// ConvertFromJSON.
/// </summary>
public class DashboarGame : MonoBehaviour, JSONInterface
{
  
    public Text Coins;
    public Text Gemz;
    public Text Destince;
    public Text Score;
    public Text HighScore;
    public Text timer;
    /// <summary>
    /// Used both for the high score lookup and for the score insert, so both requests refer to the
    /// same game.
    /// </summary>
    public string nameGame = "SPACE_SHIP";

    void Start()
    {
        // DelayStart runs only from the high score reply, so the labels stay unfilled until that
        // request answers.
        PlayerPrefs.SetFloat("HighScore", 0);
        FetchHighScore();
    }

    void DelayStart() 
    {
        //Recive Variable From Game
        Coins.text = SharedValues_Script.coins + " ";
        Gemz.text = "0 ";

        if (SceneManager.GetActiveScene().name.Contains("Runner"))
        {
            // The "0" format rounds to a whole number, so a distance of 123.6 shows as "124".
            Destince.text = SharedValues_Script.destince.ToString("0");
        }

        else
        {
            // Outside Runner scenes, distance is derived from the elapsed time: "12.5" seconds
            // gives 250. float.Parse throws if time is not numeric.
            Destince.text = (float.Parse(SharedValues_Script.time) * 20).ToString("0");
        }

        TimeSpan t = TimeSpan.FromSeconds(float.Parse(SharedValues_Script.time));
        // Duration takes the absolute value, so 75 seconds shows as "00:01:15".
        timer.text = t.Duration().ToString();


        // Reparses the rounded distance label: "124" with 5 coins gives 124*3 + 10*5 = 422.
        Score.text = (float.Parse(Destince.text) * 3 +10*SharedValues_Script.coins ).ToString();

        // After the fetch the key normally exists, and the larger of the server value and this
        // run's score is kept.
        if (PlayerPrefs.HasKey("HighScore"))
        {
            float oldHighScore = PlayerPrefs.GetFloat("HighScore");

            if (float.Parse(Score.text) > oldHighScore)
            {
                //Store new HighScore
                PlayerPrefs.SetFloat("HighScore", float.Parse(Score.text));
            }
        }//end if
        else
        { 
            PlayerPrefs.SetFloat("HighScore", float.Parse(Score.text));
        }

        if (InformationSubscriber.SUBJECT_ID == (int)LANGUAG_TYPE.ENG)
        {
            HighScore.text = "Highest Score " + (int)PlayerPrefs.GetFloat("HighScore");
        }

        else
        {
            // Shows the same whole-number high score, followed by fixed non-English text.
            HighScore.text = (int)PlayerPrefs.GetFloat("HighScore") + " ﺔﺠﻴﺘﻧ ﻰﻠﻋﺃ";
        }
        // The coin update is posted before the score insert, but both run as coroutines, so their
        // replies may arrive in either order.
        UpdateRewardsChildren();


        SendData();

        // This overrides the coin count that UpdateRewardsChildren stored from SharedValues_Script
        // with the UI label. int.Parse throws if the label is not a whole number.
        InformationSubscriber.CoinsCount = int.Parse(UIController.instance.coinsCount.text);
        PlayerPrefs.SetInt("Coins", int.Parse(UIController.instance.coinsCount.text));
    }

    public void SendData()
    {
        // Nothing is sent for an id of zero or below.
        if (InformationSubscriber.id > 0)
        {

            //Send Score to Server

            Services service = new Services((JSONInterface)this, AppConstantServices.Insert_DataV3, "InterActivityGame");
            // Send ( ID , INTERACTIVITY_NAME ,SUBSCRIBER_ID , INFO_DATE , COINS , REWARDS ,SCORE , TYPE_GAME , TIME_GAME , DESTINATION)
            string query = @"?ID,'" + this.nameGame + @"'," + InformationSubscriber.id + ",sysdate," + SharedValues_Script.coins + "," + SharedValues_Script.Gemz + "," + Score.text + @",'0','" + timer.text + "','" + Destince.text + @"'";


            // The score, time and distance come from the labels, so this must run after DelayStart
            // has filled them.
            service.addKeyValue("nQuery", query);
            service.addKeyValue("nTableName", "INTERACTIVITY_SCORE");
            service.addKeyValue("studentId", InformationSubscriber.id.ToString());
            service.addKeyValue("deviceToken", InformationSubscriber.DeviceToken);
            service.addKeyValue("strID",SecurityEncryption.CreateSignatureInsertUpdateGetALL());
            StartCoroutine(service.CallSevicePOST());
        }
    }//end sendData


    void UpdateRewardsChildren()
    {
        // Skipped when no coins were earned. Note that this test is "not zero" while SendData
        // requires a positive id.
        if (InformationSubscriber.id != 0 && SharedValues_Script.coins != 0)
        {
            Services service = new Services((JSONInterface)this, AppConstantServices.Update_DataV3, "UPDATEREWARDS");
            service.addKeyValue("nTableName", "SUBSCRIBERS");
            service.addKeyValue("nSetValues", "COINS=" + UIController.instance.coinsCount.text.Trim());
            service.addKeyValue("studentId", InformationSubscriber.id.ToString());
            service.addKeyValue("deviceToken", InformationSubscriber.DeviceToken);
            service.addKeyValue("nCondition", "ID=" + InformationSubscriber.id);
            service.addKeyValue("strID", SecurityEncryption.CreateSignatureInsertUpdateGetALL());
            StartCoroutine(service.CallSevicePOST());

            // Set at once, then overwritten again from the UI label later in DelayStart and when
            // the UPDATEREWARDS reply arrives.
            InformationSubscriber.CoinsCount = SharedValues_Script.coins;
            PlayerPrefs.SetInt("Coins", SharedValues_Script.coins);

        }
    }//end UpdateRewards..............

    void FetchHighScore()
    {
       // Sent even when the id is 0. The signature below is built from the same two values that
       // are posted.
       Services service = new Services((JSONInterface)this, AppConstantServices.Get_Interactivity_Score_Highest_Score, "HIGHEST_SCORE");
        service.addKeyValue("student_id", InformationSubscriber.id.ToString());
        service.addKeyValue("name_Interactivity", this.nameGame);
        service.addKeyValue("strID", SecurityEncryption.CreateSignatureGet(new string[] { InformationSubscriber.id.ToString(), this.nameGame}));
        StartCoroutine(service.CallSevicePOST());
    }

    void StartLogIn()
    {
        Services service = new Services((JSONInterface)this, AppConstantServices.Get_Subscribers, "LogIn");
        // Uses the credentials saved by an earlier LogIn reply.
        service.addKeyValue("USERNAME", PlayerPrefs.GetString("username"));
        service.addKeyValue("PASSWORD", PlayerPrefs.GetString("password"));
        service.addKeyValue("strID",SecurityEncryption.CreateSignatureGet(new string[] {PlayerPrefs.GetString("username"),PlayerPrefs.GetString("password") }));
        StartCoroutine(service.CallSevicePOST());
    }

    #region Animation
    public void logoutGameAnimation(GameObject logout)
    {
        InformationSubscriber.NAME_SCENE_INTERACTIVITY = "ManagerTemplate";
        // The copy must carry an Animator. Destroying the parent afterwards removes the whole
        // dashboard along with this script.
        GameObject o = Instantiate(logout);
        o.SetActive(true);
        o.GetComponent<Animator>().Play("OutSpaceLogoAnim");
        Destroy(this.transform.parent.gameObject);
    }//end method.........
    #endregion

  
    public void ConvertFromJSON(string jsonObject, string flag)
    {
        // Each flag matches the third argument given to the Services constructor for that request.
        if (flag == "HIGHEST_SCORE")
        {
            if (jsonObject != "[]")
            {
                List<InteractivityScore> list_HighScore = new List<InteractivityScore>();
                list_HighScore = JsonConvert.DeserializeObject<List<InteractivityScore>>(jsonObject);
                // Only the first entry is read. An empty "[]" reply falls through to the else
                // branch with a high score of 0.
                PlayerPrefs.SetFloat("HighScore", (float)list_HighScore[0].HIGHEST_SCORE);
                DelayStart();
            }
            else {
                PlayerPrefs.SetFloat("HighScore", 0);
                DelayStart();
            }
        }
        else if (flag == "InterActivityGame")
        {
	        // A stored score is followed by a fresh login, which refreshes the player data.
	        StartLogIn();
        }
        else if (flag == "UPDATEREWARDS")
        {
            InformationSubscriber.CoinsCount = int.Parse(UIController.instance.coinsCount.text);
            PlayerPrefs.SetInt("Coins", int.Parse(UIController.instance.coinsCount.text));
        }
        else if (flag == "LogIn" && jsonObject != "[]")
        {
            jsonObject.Replace("[", string.Empty);
            jsonObject.Replace("]", string.Empty);
             // Set values
            List<Subscriber> list_Subscriber = JsonConvert.DeserializeObject<List<Subscriber>>(jsonObject);
            // Any ERROR_CODE other than -111 is accepted, and every field is copied from the first
            // entry.
            if (list_Subscriber[0].ERROR_CODE != -111)
            {
                // Set values
                InformationSubscriber.id = list_Subscriber[0].ID;

                // To Check Rewards
                LogIn.SUBSCRIBER = list_Subscriber;

                //........Photo Name
                InformationSubscriber.PhotoName = list_Subscriber[0].AVATAR;

                // Get Subscriber Name
                InformationSubscriber.Name = list_Subscriber[0].FIRST_NAME;

                // Get Grade
                InformationSubscriber.Grade_ID = list_Subscriber[0].GRADE_ID;

                // Get HomeRoom
                InformationSubscriber.HOMEROOM = list_Subscriber[0].HOMEROOM;

                // Get School
                InformationSubscriber.SCHOOL_ID = list_Subscriber[0].SCHOOL_ID;


                // Get Gems
                InformationSubscriber.GemsCount = list_Subscriber[0].DIAMONDS;

                // Get Coins
                InformationSubscriber.CoinsCount = list_Subscriber[0].COINS;

                // These saved values are what StartLogIn sends on the next login.
                PlayerPrefs.SetString("username", list_Subscriber[0].USERNAME);
                PlayerPrefs.SetString("password", list_Subscriber[0].PASSWORD);
                PlayerPrefs.SetInt("Coins", list_Subscriber[0].COINS);
                PlayerPrefs.SetInt("Diamonds", list_Subscriber[0].DIAMONDS);
            }
        }
    }
 }
