/*
 * Drives the login panel. It checks the two credential fields, fetches every subscriber tied to
 * the account, and routes by security role. Role 4 and role 3 logins copy data into the static
 * InformationSubscriber and load the Loading scene with a target set in LoadingScreen.NamePlanet.
 * A role-15 parent instead records its id in B2CSignUp.parentId and asks the server which sign-up
 * step it reached, then opens the sign-up form at that step or the user choice page. Requests run
 * as coroutines on this component, and each switch to another panel deactivates this GameObject,
 * which also stops its running coroutines.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class B2CLogin : MonoBehaviour
{
    public InputField userNameField;
    public InputField passwordField;

    /// <summary>
    /// Holds the trimmed, lower-cased name, which the role checks compare against lower-cased
    /// USERNAME values from the reply.
    /// </summary>
    private string mUserName;
    private string mPassword;
    public GameObject signupForm;
    public GameObject forgotPasswordForm;
    public GameObject loading;
    public GameObject errorMsg;
    public GameObject chooseUserPage;

    /// <summary>
    /// Used in GetSignUpdSteps to turn the plan id saved for step 2 into a ToggleInfo.
    /// </summary>
    public ChoosePlanButtonsController cpc;

    /// <summary>
    /// All subscribers returned for the login, parent and children together; LogIn picks the
    /// logged-in user and the role groups out of this list.
    /// </summary>
    private List<Subscriber> players;

    /// <summary>
    /// Upper bound on attempts in LogIn and LogInUser; a failed request uses one attempt, and any
    /// received reply ends the loop.
    /// </summary>
    private int maxRetryRequest = 3;

    // Use this for initialization
    private void OnEnable()
    {
        // Runs each time the panel is shown, so the field text and error message from an earlier
        // visit are cleared.
        PrepareLogin();
    }

    private void PrepareLogin()
    {
        userNameField.text = string.Empty;
        passwordField.text = string.Empty;

        errorMsg.SetActive(false);
    }

    void Start()
    {

    }

    public void CheckLogInInfo()
    {
        // Compares the raw text, so a field holding only spaces passes here and is trimmed to
        // empty in LogIn.
        if (userNameField.text != string.Empty && passwordField.text != string.Empty)
        {
            StartCoroutine(LogIn());
        }
        else
        {
            errorMsg.GetComponent<Text>().text = "Please fill in the empty field(s) to login";
            errorMsg.SetActive(true);
        }
    }

    public void SwitchToSignUp()
    {
        // Step 0 is the first page of the sign-up wizard.
        GoToSteps(0);
    }

    private IEnumerator LogIn()
    {
        mUserName = userNameField.text.Trim().ToLower();
        mPassword = passwordField.text.Trim();
        // The credentials are stored before the request, so they are kept in PlayerPrefs even if
        // the login then fails.
        PlayerPrefs.SetString("username", mUserName);
        PlayerPrefs.SetString("password", mPassword);
        // EscapeURL keeps characters such as & or = in the credentials from splitting the query
        // string.
        string uri = "https://app.example/api/subscribers/GetSubscribersV3?" + "username=" + UnityWebRequest.EscapeURL(mUserName) + "&password=" + UnityWebRequest.EscapeURL(mPassword);

        int retry = 0;
        bool isSuccess = false;
        // Example: three network errors in a row give three attempts and leave the error message
        // shown, while a reply on the second attempt sets isSuccess and stops the loop.
        while (retry < maxRetryRequest && !isSuccess)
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
                    errorMsg.GetComponent<Text>().text = ("something went wrong, please try again");
                    errorMsg.SetActive(true);
                    retry++;
                }
                else if (webRequest.downloadHandler.data != null)
                {
                    string result = Encoding.UTF8.GetString(webRequest.downloadHandler.data);

                    Debug.Log("response received");
                    isSuccess = true;
                    // A body that is empty or the literal JSON null means no matching account and
                    // leads to the invalid-credentials message.
                    if (!string.IsNullOrEmpty(result) && result != "null")
                    {
                        players = JsonConvert.DeserializeObject<List<Subscriber>>(result);

                        //check if user is parent or child

                        Subscriber loggedInUser = players.Where(s => s.USERNAME.ToLower() == mUserName).FirstOrDefault();

                        // The reply carries the whole family, so the parent (role 4) and the
                        // children (role 3) are split out whichever of them logged in; any role
                        // other than 3, 4 or 15 leaves the panel as it is with no message.
                        if (loggedInUser.SECURITY_ROLE_ID == 4 || loggedInUser.SECURITY_ROLE_ID == 3) //B2B
                        {
                            InformationSubscriber.Parent = players.Where(s => s.SECURITY_ROLE_ID == 4).FirstOrDefault();
                            InformationSubscriber.Children = players.Where(s => s.SECURITY_ROLE_ID == 3).ToList();
                            InformationSubscriber.IsB2C = false;
                            InformationSubscriber.subscriber = players.Where(s => s.USERNAME.ToLower() == mUserName).FirstOrDefault();
                            if (loggedInUser.SECURITY_ROLE_ID == 4)
                            {
                                // A role-4 user goes straight to the Loading scene with
                                // ParentLogin as the target; the child fields below are filled
                                // only for role 3.
                                LoadingScreen.NamePlanet = "ParentLogin";
                                SceneManager.LoadScene("Loading");
                            }
                            else if (loggedInUser.SECURITY_ROLE_ID == 3)
                            {
                                // Copies the child's profile, balances and token into static
                                // InformationSubscriber fields, which keep their values across the
                                // scene load.
                                InformationSubscriber.SCREEN_SHOT_NAME = string.Empty;
                                InformationSubscriber.UserPassword = InformationSubscriber.subscriber.PASSWORD;
                                InformationSubscriber.id = InformationSubscriber.subscriber.ID;
                                InformationSubscriber.PhotoName = InformationSubscriber.subscriber.AVATAR;
                                InformationSubscriber.Name = InformationSubscriber.subscriber.FIRST_NAME;
                                InformationSubscriber.ArabicName = InformationSubscriber.subscriber.ARABIC_FULL_NAME;
                                InformationSubscriber.Grade_ID = InformationSubscriber.subscriber.GRADE_ID;
                                // A missing homeroom is stored as "NA" rather than null.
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
                                // The server sends IsTestCompleted as a number, and only 1 counts
                                // as completed.
                                if (InformationSubscriber.subscriber.IsTestCompleted == 1)
                                {
                                    InformationSubscriber.IsTestCompleted = true;
                                }
                                else
                                {
                                    InformationSubscriber.IsTestCompleted = false;
                                }
                                // ISFIRSTLOGIN 0 sends the child to HelpMode; any other value
                                // sends it to PlanetPage.
                                if (loggedInUser.ISFIRSTLOGIN == 0)
                                {
                                    LoadingScreen.NamePlanet = "HelpMode";
                                    SceneManager.LoadScene("Loading");

                                }
                                else
                                {
                                    LoadingScreen.NamePlanet = "PlanetPage";
                                    SceneManager.LoadScene("Loading");

                                }

                            }

                        }
                        else if (loggedInUser.SECURITY_ROLE_ID == 15)
                        {
                            // B2C accounts use role 15 for the parent and role 16 for its
                            // children.
                            InformationSubscriber.Parent = players.Where(s => s.SECURITY_ROLE_ID == 15).FirstOrDefault();
                            InformationSubscriber.Children = players.Where(s => s.SECURITY_ROLE_ID == 16).ToList();
                            InformationSubscriber.IsB2C = true;
                            // Shared with B2CChildSignUp, which sends this id as parentId when
                            // linking a newly registered child.
                            B2CSignUp.parentId = InformationSubscriber.Parent.ID;
                            StartCoroutine(GetSignUpdSteps(InformationSubscriber.Parent.ID));
                        }
                    }
                    else
                    {
                        errorMsg.GetComponent<Text>().text = "Please enter a valid username and password";
                        errorMsg.SetActive(true);
                    }

                }
            }
        }

    }
    /// <summary>
    /// Alternative login that expects a single subscriber object instead of a list, waits at most 3
    /// seconds per attempt, and counts HTTP errors as failed attempts as well as network errors.
    /// </summary>
    private IEnumerator LogInUser()
    {
        PlayerPrefs.SetString("username", mUserName);
        PlayerPrefs.SetString("password", mPassword);
        mUserName = userNameField.text.Trim().ToLower();
        mPassword = passwordField.text.Trim();
        string uri = "https://app.example/api/subscribers/GetSubscribersV3?" + "username=" + UnityWebRequest.EscapeURL(mUserName) + "&password=" + UnityWebRequest.EscapeURL(mPassword);
        int retry = 0;
        bool isSuccess = false;

        while (retry < maxRetryRequest && !isSuccess)
        {
            using (UnityWebRequest webRequest = UnityWebRequest.Get(uri))
            {
                loading.SetActive(true);
                // The timeout is in seconds; a slower request is aborted, reported as an error,
                // and uses one of the attempts.
                webRequest.timeout = 3;
                // Request and wait for the desired page.
                yield return webRequest.SendWebRequest();

                loading.SetActive(false);
                if (webRequest.isNetworkError || webRequest.isHttpError)
                {
                    Debug.Log("Something went wrong");
                    errorMsg.GetComponent<Text>().text = ("something went wrong, please try again");
                    errorMsg.SetActive(true);
                    retry++;
                }
                else if (webRequest.downloadHandler.data != null)
                {
                    string result = Encoding.UTF8.GetString(webRequest.downloadHandler.data);

                    Debug.Log("response received");
                    isSuccess = true;
                    if (!string.IsNullOrEmpty(result) && result != "null")
                    {
                        // Only role 3 and role 15 are handled; any other role leaves the panel
                        // unchanged.
                        Subscriber loggedInUser = JsonConvert.DeserializeObject<Subscriber>(result);

                        //if success
                        if (loggedInUser.SECURITY_ROLE_ID == 3)
                        {
                            InformationSubscriber.SCREEN_SHOT_NAME = string.Empty;

                            // The typed password is stored here, whereas LogIn takes the password
                            // from the reply.
                            InformationSubscriber.UserPassword = mPassword;
                            InformationSubscriber.id = loggedInUser.ID;
                            InformationSubscriber.PhotoName = loggedInUser.AVATAR;
                            InformationSubscriber.Name = loggedInUser.FIRST_NAME;
                            InformationSubscriber.ArabicName = loggedInUser.ARABIC_FULL_NAME;
                            InformationSubscriber.Grade_ID = loggedInUser.GRADE_ID;
                            if (loggedInUser.HOMEROOM != null)
                            {
                                InformationSubscriber.HOMEROOM = loggedInUser.HOMEROOM;
                            }
                            else
                            {
                                InformationSubscriber.HOMEROOM = "NA";
                            }
                            InformationSubscriber.SCHOOL_ID = loggedInUser.SCHOOL_ID;
                            InformationSubscriber.GemsCount = loggedInUser.DIAMONDS;
                            InformationSubscriber.CoinsCount = loggedInUser.COINS;

                            InformationSubscriber.Token = loggedInUser.Token;
                            InformationSubscriber.subscriber = loggedInUser;

                            if (loggedInUser.IsTestCompleted == 1)
                            {
                                InformationSubscriber.IsTestCompleted = true;
                            }
                            else
                            {
                                InformationSubscriber.IsTestCompleted = false;
                            }
                            InformationSubscriber.IsB2C = false;
                            // Name, coins and diamonds are saved to PlayerPrefs next to the
                            // credentials.
                            PlayerPrefs.SetString("username", mUserName);
                            PlayerPrefs.SetString("password", mPassword);
                            PlayerPrefs.SetString("enfirstname", InformationSubscriber.Name);
                            PlayerPrefs.SetString("arfirstname", InformationSubscriber.ArabicName);
                            InformationSubscriber.DeviceToken = "Devicetoken";

                            string osString = string.Empty;
                            if (Application.platform == RuntimePlatform.Android)
                            {
                                osString = "Android";
                            }
                            else if (Application.platform == RuntimePlatform.IPhonePlayer)
                            {
                                osString = "iOS";
                            }

                            PlayerPrefs.SetInt("Coins", loggedInUser.COINS);
                            PlayerPrefs.SetInt("Diamonds", loggedInUser.DIAMONDS);

                            if (loggedInUser.ISFIRSTLOGIN == 0)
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
                        else if (loggedInUser.SECURITY_ROLE_ID == 15)
                        {
                            B2CSignUp.parentId = loggedInUser.ID;
                            StartCoroutine(GetSignUpdSteps(loggedInUser.ID));
                        }
                    }
                    else
                    {
                        errorMsg.GetComponent<Text>().text = "Please enter a valid username and password";
                        errorMsg.SetActive(true);
                    }
                }

            }
        }
    }

    /// <summary>
    /// Asks for the parent's subscribers with LanguageId 0 and, on any non-empty reply, switches to
    /// the user choice page without reading the reply content; a network error does nothing.
    /// </summary>
    private IEnumerator GetChildren(int parentId)
    {

        string uri = "https://app.example/api/BCparent/getbcparentsubscribers?parentId=" + parentId.ToString() + "&LanguageId=0";

        using (UnityWebRequest webRequest = UnityWebRequest.Get(uri))
        {
            // Request and wait for the desired page.

            yield return webRequest.SendWebRequest();

            if (webRequest.isNetworkError)
            {
            }
            else if (webRequest.downloadHandler.data != null)
            {
                string result = Encoding.UTF8.GetString(webRequest.downloadHandler.data);

                if (!string.IsNullOrEmpty(result))
                {
                    chooseUserPage.SetActive(true);
                    gameObject.SetActive(false);
                }
                else
                {
                    Debug.Log("Something went wrong");
                }

            }
        }
    }


    /// <summary>
    /// Reads the parent's saved sign-up progress as a SignupStep and resumes the flow at that
    /// point.
    /// </summary>
    private IEnumerator GetSignUpdSteps(int parentId)
    {

        string uri = "https://app.example/api/subscribers/GetSignupSteps?parentId=" + parentId.ToString();

        Debug.Log("Getting signup steps");

        using (UnityWebRequest webRequest = UnityWebRequest.Get(uri))
        {
            // Request and wait for the desired page.

            yield return webRequest.SendWebRequest();

            if (webRequest.isNetworkError || webRequest.isHttpError)
            {
                Debug.Log("Something went wrong");
            }
            else if (webRequest.downloadHandler.data != null)
            {
                string result = Encoding.UTF8.GetString(webRequest.downloadHandler.data);

                Debug.Log("response is : " + result);

                if (!string.IsNullOrEmpty(result))
                {
                    SignupStep step = JsonConvert.DeserializeObject<SignupStep>(result);

                    if (step != null)
                    {
                        // Step 1 reopens the wizard at page 1.
                        if (step.StepNumber == 1)
                        {
                            GoToSteps(step.StepNumber);
                        }
                        else if (step.StepNumber == 2)
                        {
                            // For step 2, Details identifies the chosen plan, and its child count
                            // is passed to the sign-up form before the wizard opens; for example,
                            // a plan with numberOfChildren 2 sets numberofChildren to 2.
                            B2CSignUp.selectedPlan = cpc.GetSelectedById(step.Details);
                            signupForm.GetComponent<B2CSignUp>().numberofChildren = B2CSignUp.selectedPlan.numberOfChildren;
                            GoToSteps(step.StepNumber);
                        }
                        else if(step.StepNumber == 3 || step.StepNumber == 4)
                        {
                            chooseUserPage.SetActive(true);
                            gameObject.SetActive(false);
                        }
                    }


                }

            }
        }
    }

    public void SwitchToResetPassword()
    {
        // The reset form is shown before this panel is hidden.
        forgotPasswordForm.SetActive(true);
        this.gameObject.SetActive(false);
    }

    /// <summary>
    /// Activating signupForm first lets its OnEnable show the close button before GoToStep picks
    /// the page. Hiding this panel last also ends this component's coroutines, so this is the final
    /// call in each caller.
    /// </summary>
    private void GoToSteps(int step)
    {
        signupForm.SetActive(true);
        signupForm.GetComponent<B2CSignUp>().GoToStep(step);
        this.gameObject.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
       
    }
}
