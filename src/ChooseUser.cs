/*
 * Drives the account picker. When the object is enabled, it replays saved credentials through
 * LogInUser, which takes the account list the server returns and splits it into one parent and a
 * list of children by security role. Role 4/3 families go straight to GetChildren, which builds
 * one cell per account, while B2C families first ask GetSignUpdSteps whether signup must resume in
 * the signup form. Picking a cell either opens a password prompt checked by CheckPassword or, for
 * B2C children, copies the child straight into the static InformationSubscriber. GetIsExpired then
 * picks the next LoadingScreen.NamePlanet target and loads the Loading scene.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.Networking;
using Newtonsoft.Json;
using System.Text;
using System;
using System.Linq;
using Newtonsoft.Json.Linq;
using UnityEngine.Purchasing;

public class ChooseUser : MonoBehaviour
{
    public GameObject cellPrfab;
    public Transform parentTransformChildren;
    public Transform parentTransformParent;
    public GameObject signupForm;
    public Sprite[] avatarSprites;
    public GameObject loginScreen;
    public Text chooseAccount;
    public ChoosePlanButtonsController cpc;
    public List<GameObject> childernUpperFrames;
    public GameObject parentUpperFrame;
    public Sprite parentSprite;
    /// <summary>
    /// Credentials read from PlayerPrefs in OnEnable and sent by LogInUser.
    /// </summary>
    string mUserName;
    string mPassword;
    public GameObject loading;
    public bool isAutoLogin;

    /// <summary>
    /// Writes 1 to InformationSubscriber.Language when it currently equals Language.Arabic, and 0
    /// otherwise. It saves that value under the "language" PlayerPrefs key, then shows
    /// mLanguange[1] for Arabic and mLanguange[0] for anything else.
    /// </summary>
    public void ChangeSpriteLanguage()
    {
        int lang;
        if (InformationSubscriber.Language == Language.Arabic)
        {
            lang = 1;
        }
        else
        {
            lang = 0;
        }
        InformationSubscriber.Language = lang;
        PlayerPrefs.SetInt("language", InformationSubscriber.Language);
        imgLanguage.sprite = (InformationSubscriber.Language == Language.Arabic) ? mLanguange[1] : mLanguange[0];

    }


    private bool isPasswordNeeded = false;
    public Sprite[] mLanguange;
    public Image imgLanguage;
    /// <summary>
    /// Every activation hides the password prompt and tries an automatic login. Without both a
    /// saved username and a saved password, it hands over to loginScreen and deactivates itself,
    /// which runs OnDisable and clears any cells.
    /// </summary>
    void OnEnable()
    {
        enterPasswordGO.SetActive(false);
        imgLanguage.sprite = (InformationSubscriber.Language == Language.Arabic) ? mLanguange[1] : mLanguange[0];
        mUserName = PlayerPrefs.GetString("username");
        mPassword = PlayerPrefs.GetString("password");
        Debug.Log("Username is : " + mUserName);
        Debug.Log("Password is set : " + !string.IsNullOrEmpty(mPassword));
        if (!string.IsNullOrEmpty(mUserName) && !string.IsNullOrEmpty(mPassword))
        {
            StartCoroutine(LogInUser());
        }
        else
        {
            loginScreen.SetActive(true);
            gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Full account list from the last LogInUser response; Parent and Children are picked out of it
    /// by role.
    /// </summary>
    List<Subscriber> players;

    /// <summary>
    /// Re-queries the selected account with the typed password and accepts it only when the server
    /// returns the same ID. Up to three attempts are made, but only a network error or a null body
    /// triggers a retry. Any body, even an empty one or "null", ends the loop, and those two
    /// produce no message.
    /// </summary>
    IEnumerator CheckPassword()
    {
        string uri = LoginHelper.URL + @"subscribers/GetSubscribersV2"
                        + @"?username=" + UnityWebRequest.EscapeURL(selectedSubscriper.USERNAME.ToLower())
                        + @"&password=" + UnityWebRequest.EscapeURL(enteredPassword.text);
        bool isSuccess = false;
        int maxTry = 0;
        while (!isSuccess && maxTry < 3)
        {
            maxTry++;
            using (UnityWebRequest webRequest = UnityWebRequest.Get(uri))
            {
                loading.SetActive(true);
                // Request and wait for the desired page.
                yield return webRequest.SendWebRequest();
                loading.SetActive(false);


                if (webRequest.isNetworkError)
                {
                    Debug.Log("Something went wrong");
                }
                else
                {
                    if (webRequest.downloadHandler.data != null)
                    {
                        string response = System.Text.Encoding.UTF8.GetString(webRequest.downloadHandler.data);
                        Debug.Log("response is : " + response);
                        isSuccess = true;
                        if (!string.IsNullOrEmpty(response) && response != "null")
                        {

                            Subscriber s = JsonConvert.DeserializeObject<Subscriber>(response);
                            // A returned account with another ID is treated as a wrong password:
                            // the prompt's error message is shown and nothing is stored.
                            if (s.ID == selectedSubscriper.ID)
                            {
                                // Role 3 accounts are copied into the static InformationSubscriber
                                // fields and then passed on through GetIsExpired. Any other role
                                // loads the Loading scene with ParentLogin as the target.
                                if (s.SECURITY_ROLE_ID == 3)
                                {
                                    // Fields come from selectedSubscriper, not from s, so the
                                    // stored profile is the one loaded at login; only the ID
                                    // equality links the two.
                                    InformationSubscriber.subscriber = selectedSubscriper;
                                    InformationSubscriber.SCREEN_SHOT_NAME = string.Empty;
                                    InformationSubscriber.UserPassword = enteredPassword.text;
                                    InformationSubscriber.id = InformationSubscriber.subscriber.ID;
                                    InformationSubscriber.PhotoName = InformationSubscriber.subscriber.AVATAR;
                                    InformationSubscriber.Name = InformationSubscriber.subscriber.FIRST_NAME;
                                    InformationSubscriber.ArabicName = InformationSubscriber.subscriber.ARABIC_FULL_NAME;
                                    InformationSubscriber.Grade_ID = InformationSubscriber.subscriber.GRADE_ID;
                                    // A missing homeroom is stored as "NA", the same placeholder
                                    // UserGotChoosed uses for B2C children.
                                    if (InformationSubscriber.subscriber.HOMEROOM != null)
                                    {
                                        InformationSubscriber.HOMEROOM = InformationSubscriber.subscriber.HOMEROOM;
                                    }
                                    else
                                    {
                                        InformationSubscriber.HOMEROOM = "NA";
                                    }
                                    InformationSubscriber.SCHOOL_ID = InformationSubscriber.subscriber.SCHOOL_ID;
                                    InformationSubscriber.GemsCount = InformationSubscriber.subscriber.DIAMONDS;
                                    InformationSubscriber.CoinsCount = InformationSubscriber.subscriber.COINS;
                                    InformationSubscriber.Token = InformationSubscriber.subscriber.Token;
                                    if (InformationSubscriber.subscriber.IsTestCompleted == 1)
                                    {
                                        InformationSubscriber.IsTestCompleted = true;
                                    }
                                    else
                                    {
                                        InformationSubscriber.IsTestCompleted = false;
                                    }
                                    InformationSubscriber.IsB2C = false;
                                    StartCoroutine(GetIsExpired(InformationSubscriber.subscriber.ID, InformationSubscriber.subscriber.ISFIRSTLOGIN));
                                }
                                else
                                {
                                    LoadingScreen.NamePlanet = "ParentLogin";
                                    SceneManager.LoadScene("Loading");
                                }
                            }
                            else
                            {
                                enterPasswordGO.GetComponent<EnterPasswordController>().errorMessage.SetActive(true);
                            }

                        }

                    }
                }
            }
        }
    }

    public InputField enteredPassword;
    public GameObject enterPasswordGO;

    public void CheckEnteredPassword()
    {
        StartCoroutine(CheckPassword());
    }

    /// <summary>
    /// The account picked in the list. It is set by ParentGotSellected or UserGotChoosed and read
    /// by CheckPassword, so it must be set before the prompt's check runs.
    /// </summary>
    public Subscriber selectedSubscriper;

    /// <summary>
    /// Builds the picker: one parent cell under parentTransformParent and one cell per child under
    /// parentTransformChildren. Existing cells are cleared only by OnDisable, so each call made
    /// while the object is enabled adds another full set.
    /// </summary>
    public void GetChildren()
    {
        Debug.Log(InformationSubscriber.Children.Count);
        isAutoLogin = false;
        // Children are sorted by ascending ID, so the order of the cells and the frame chosen
        // below do not depend on the order the server sends.
        InformationSubscriber.Children.Sort(delegate (Subscriber x, Subscriber y)
        {
            return x.ID.CompareTo(y.ID);
        });
        GameObject cellParent = Instantiate(cellPrfab, parentTransformParent);
        cellParent.GetComponent<ChooseUserCell>().SetParentCellInfo(this, InformationSubscriber.Parent, parentSprite);
        foreach (Subscriber c in InformationSubscriber.Children)
        {

            GameObject obj = Instantiate(cellPrfab, parentTransformChildren);
            // AVATAR is a 1-based number held as text: "3" selects avatarSprites[2]. int.Parse
            // throws on non-numeric text, and a value of 0 or one above the array length throws as
            // well.
            obj.GetComponent<ChooseUserCell>().SetCellInfo(this, c, avatarSprites[int.Parse(c.AVATAR) - 1]);
        }

        // One frame per child count: 1 child activates childernUpperFrames[0] and 3 children
        // activate [2]; zero children or more than three activate none.
        switch (InformationSubscriber.Children.Count)
        {
            case 1:
                childernUpperFrames[0].SetActive(true);
                break;
            case 2:
                childernUpperFrames[1].SetActive(true);
                break;
            case 3:
                childernUpperFrames[2].SetActive(true);
                break;
            default:
                break;
        }

        // For B2C parents with subscription info already loaded, the end date is sent to the
        // server after the list is shown.
        if (InformationSubscriber.IsB2C && InformationSubscriber.subscriptionInfo != null)
        {
            StartCoroutine(UpdateParentSubscription(InformationSubscriber.Parent.ID));
        }
    }

    /// <summary>
    /// endDate uses ToShortDateString, so its text follows the device's current culture. A network
    /// error is only logged, and HTTP errors are not checked.
    /// </summary>
    IEnumerator UpdateParentSubscription(int parentId)
    {
        var uri = LoginHelper.URL + @"BCsubscription/updateBCParentSubscriptionById"
                    + @"?parentId=" + parentId.ToString()
                    + @"&endDate=" + InformationSubscriber.subscriptionInfo.getExpireDate().ToShortDateString();
        Debug.Log(uri);
        using (UnityWebRequest webRequest = UnityWebRequest.Get(uri))
        {
            loading.SetActive(true);
            // Request and wait for the desired page.
            yield return webRequest.SendWebRequest();
            loading.SetActive(false);


            if (webRequest.isNetworkError)
            {
                Debug.Log("Something went wrong");
            }
            else
            {
                Debug.Log("confirmed email sent : " + webRequest.downloadHandler.text);
            }
        }
    }

    /// <summary>
    /// Clears the in-memory family and overwrites both saved credentials with empty strings.
    /// OnEnable treats empty strings as absent, so the next activation goes to the login screen
    /// instead of logging in again.
    /// </summary>
    public void LogOut()
    {
        InformationSubscriber.Children = new List<Subscriber>();
        InformationSubscriber.Parent = new Subscriber();
        PlayerPrefs.SetString("username", string.Empty);
        PlayerPrefs.SetString("password", string.Empty);
        loginScreen.SetActive(true);
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Destroys all cells and hides every frame, so the next GetChildren starts from an empty list.
    /// </summary>
    void OnDisable()
    {
        foreach (Transform c in parentTransformChildren)
        {
            Destroy(c.gameObject);
        }

        foreach (Transform c in parentTransformParent)
        {
            Destroy(c.gameObject);
        }
        foreach (GameObject go in childernUpperFrames)
        {
            go.SetActive(false);
        }
    }

    /// <summary>
    /// For B2C, the parent tile goes straight to the ParentLogin target without a password.
    /// Otherwise it opens the prompt, and CheckPassword decides later.
    /// </summary>
    public void ParentGotSellected(Subscriber p)
    {
        if (InformationSubscriber.IsB2C)
        {
            LoadingScreen.NamePlanet = "ParentLogin";
            SceneManager.LoadScene("Loading");

            return;
        }
        selectedSubscriper = p;
        enterPasswordGO.SetActive(true);
        enterPasswordGO.GetComponent<EnterPasswordController>().SetInfo(this, selectedSubscriper.FIRST_NAME, parentSprite);
    }

    /// <summary>
    /// B2C children are logged in directly from the account data already loaded, with homeroom,
    /// school and token blanked. Other children must pass the password prompt, which shows their
    /// avatar sprite.
    /// </summary>
    public void UserGotChoosed(Subscriber c)
    {
        selectedSubscriper = c;
        if (InformationSubscriber.IsB2C)
        {
            Debug.Log(c.ID + " got choosed with name : " + c.FIRST_NAME);
            InformationSubscriber.subscriber = c;
            InformationSubscriber.SCREEN_SHOT_NAME = string.Empty;
            InformationSubscriber.id = c.ID;
            InformationSubscriber.PhotoName = c.AVATAR.ToString();
            InformationSubscriber.Name = c.FIRST_NAME;
            InformationSubscriber.ArabicName = c.ARABIC_FULL_NAME;
            InformationSubscriber.HOMEROOM = "NA";
            InformationSubscriber.SCHOOL_ID = 0;
            InformationSubscriber.GemsCount = c.DIAMONDS;
            InformationSubscriber.CoinsCount = c.COINS;
            InformationSubscriber.Token = string.Empty;
            Debug.Log("Is test completed = " + c.IsTestCompleted);
            if (c.IsTestCompleted == 1)
            {
                InformationSubscriber.IsTestCompleted = true;
            }
            else
            {
                InformationSubscriber.IsTestCompleted = false;

            }
            // Names and balances are also stored in PlayerPrefs under "enfirstname",
            // "arfirstname", "Coins" and "Diamonds".
            PlayerPrefs.SetString("enfirstname", InformationSubscriber.Name);
            PlayerPrefs.SetString("arfirstname", InformationSubscriber.ArabicName);
            InformationSubscriber.DeviceToken = "Devicetoken";
            string device = string.Empty;
            if (Application.platform == RuntimePlatform.Android)
            {
                device = "Android";
            }
            else if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                device = "iOS";
            }
            PlayerPrefs.SetInt("Coins", c.COINS);
            PlayerPrefs.SetInt("Diamonds", c.DIAMONDS);
            StartCoroutine(GetIsExpired(c.ID, c.ISFIRSTLOGIN));
        }
        else
        {
            enterPasswordGO.SetActive(true);
            enterPasswordGO.GetComponent<EnterPasswordController>().SetInfo(this, selectedSubscriper.FIRST_NAME, avatarSprites[int.Parse(c.AVATAR) - 1]);
        }
    }

    /// <summary>
    /// Logs in with the saved credentials. The server returns a list, and the entry whose USERNAME
    /// matches case-insensitively decides the kind of account. maxTry counts only network errors
    /// and empty or "null" bodies, so after three such replies the screen is left as it is.
    /// </summary>
    IEnumerator LogInUser()
    {
        Debug.Log("user name is : " + mUserName);
        string uri = LoginHelper.URL + @"subscribers/GetSubscribersV3"
                    + @"?username=" + UnityWebRequest.EscapeURL(mUserName)
                    + @"&password=" + UnityWebRequest.EscapeURL(mPassword);
        bool isSuccess = false;
        int maxTry = 0;
        while (!isSuccess && maxTry < 3)
        {
            using (UnityWebRequest webRequest = UnityWebRequest.Get(uri))
            {
                loading.SetActive(true);
                // Request and wait for the desired page.
                yield return webRequest.SendWebRequest();
                loading.SetActive(false);


                if (webRequest.isNetworkError)
                {
                    Debug.Log("Something went wrong");
                    maxTry++;
                }
                else
                {
                    if (webRequest.downloadHandler.data != null)
                    {
                        string response = System.Text.Encoding.UTF8.GetString(webRequest.downloadHandler.data);
                        Debug.Log("response is : " + response);
                        if (!string.IsNullOrEmpty(response) && response != "null")
                        {
                            isSuccess = true;
                            players = JsonConvert.DeserializeObject<List<Subscriber>>(response);
                            Subscriber me = players.Where(s => s.USERNAME.ToLower() == mUserName.ToLower()).FirstOrDefault();
                            // Roles 4 and 3 form the family used by GetChildren: the first role 4
                            // becomes Parent, every role 3 goes into Children, and IsB2C is false.
                            // Role 15 with its role 16 children is the B2C family, whose signup
                            // progress is checked first. Any other role ends the loop with nothing
                            // shown.
                            if (me.SECURITY_ROLE_ID == 4 || me.SECURITY_ROLE_ID == 3)
                            {
                                InformationSubscriber.Parent = players.Where(s => s.SECURITY_ROLE_ID == 4).FirstOrDefault();
                                InformationSubscriber.Children = players.Where(s => s.SECURITY_ROLE_ID == 3).ToList();
                                InformationSubscriber.IsB2C = false;
                                GetChildren();
                            }
                            else if(me.SECURITY_ROLE_ID == 15)
                            {
                                InformationSubscriber.Parent = players.Where(s => s.SECURITY_ROLE_ID == 15).FirstOrDefault();
                                InformationSubscriber.Children = players.Where(s => s.SECURITY_ROLE_ID == 16).ToList();
                                InformationSubscriber.IsB2C = true;
                                B2CSignUp.parentId = InformationSubscriber.Parent.ID;
                                StartCoroutine(GetSignUpdSteps(InformationSubscriber.Parent.ID));
                            }
                        }
                        else
                        {
                            maxTry++;
                            Debug.Log("response = null");
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Resumes B2C signup. A null result or step 1 opens the form at step 1. Step 2 restores the
    /// chosen plan from Details through cpc and copies its child count into the form before opening
    /// step 2. Steps 3 and 4 show the picker. Any other step number, or a failed request, leaves
    /// this screen without cells.
    /// </summary>
    IEnumerator GetSignUpdSteps(int parentId)
    {
        var uri = LoginHelper.URL + @"subscribers/GetSignupSteps"
                    + @"?parentId=" + parentId.ToString();

        Debug.Log("Getting signup steps");
        using (UnityWebRequest webRequest = UnityWebRequest.Get(uri))
        {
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
                        var step = JsonConvert.DeserializeObject<SignupStep>(response);

                        if (step == null)
                        {
                            GoToSteps(1);
                        }
                        else if (step.StepNumber == 1)
                        {
                            GoToSteps(1);
                        }
                        else if (step.StepNumber == 2)
                        {
                            B2CSignUp.selectedPlan = cpc.GetSelectedById(step.Details);
                            signupForm.GetComponent<B2CSignUp>().numberofChildren = B2CSignUp.selectedPlan.numberOfChildren;
                            GoToSteps(2);
                        }
                        else if (step.StepNumber == 3 || step.StepNumber == 4)
                        {
                            GetChildren();
                        }

                    }
                }
            }
        }
    }

    /// <summary>
    /// Only B2C users query expiry first; everyone else goes to the next scene immediately. In both
    /// cases, studentFirstLogin 0 leads to HelpMode and any other value to PlanetPage, through the
    /// Loading scene. For B2C, a failed request or a null body loads nothing.
    /// </summary>
    IEnumerator GetIsExpired(int studentId, int studentFirstLogin)
    {
        if (InformationSubscriber.IsB2C)
        {
            var uri = LoginHelper.URL + @"subscribers/IsUserTimeExpired"
                    + @"?studentId=" + studentId.ToString();

            Debug.Log("Getting Expiration");
            using (UnityWebRequest webRequest = UnityWebRequest.Get(uri))
            {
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
                        // The body must be a JSON integer: 1 sets isExpired, and any other value
                        // clears it.
                        var vr = JsonConvert.DeserializeObject<int>(response);
                        if (vr == 1)
                        {
                            InformationSubscriber.isExpired = true;
                        }
                        else
                        {
                            InformationSubscriber.isExpired = false;
                        }

                        Debug.Log("Expriry date is :  " + vr);

                        if (studentFirstLogin == 0)
                        {
                            // SceneManager.LoadScene does not switch scenes within this call, so
                            // NamePlanet, set on the next line, is already assigned before the
                            // Loading scene starts.
                            SceneManager.LoadScene("Loading");
                            LoadingScreen.NamePlanet = "HelpMode";
                        }
                        else
                        {
                            SceneManager.LoadScene("Loading");
                            LoadingScreen.NamePlanet = "PlanetPage";
                        }
                    }
                }
            }
        }
        else
        {
            if (studentFirstLogin == 0)
            {
                SceneManager.LoadScene("Loading");
                LoadingScreen.NamePlanet = "HelpMode";
            }
            else
            {
                SceneManager.LoadScene("Loading");
                LoadingScreen.NamePlanet = "PlanetPage";
            }
        }
    }

    /// <summary>
    /// Switches from the picker to the signup form at the given step; deactivating this object runs
    /// OnDisable.
    /// </summary>
    void GoToSteps(int step)
    {
        signupForm.SetActive(true);
        signupForm.GetComponent<B2CSignUp>().GoToStep(step);
        gameObject.SetActive(false);
    }
}
