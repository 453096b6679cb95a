/*
 * Runs the first parent sign-up form: country and optional city pickers loaded from the backend,
 * field validation, a username-uniqueness check, account creation and recording of sign-up step 1.
 * OnEnable loads the country list, and OnDisable resets every field, toggle and picker label.
 * CheckInfo validates in sequence and waits for the uniqueness request whenever the email looks
 * valid. Only then does it start RegisterParent, which stores the returned parent id in B2CSignUp
 * and saves the credentials before RegisterStep advances the sign-up controller. selectedCityID
 * holds whichever country or city was picked last, with -100 meaning none.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;
using System;
using Newtonsoft.Json;

public class B2CParentInitialForm : MonoBehaviour
{
    public InputFieldErrorMessage parentEmailIF;
    public InputFieldErrorMessage parentPasswordIF;
    public InputFieldErrorMessage parentFirstNameIF;
    public InputFieldErrorMessage parentLastNameIF;
    public InputFieldErrorMessage parentPhoneNameIF;
    public Text countryName;
    public Outline countryOutline;
    public Text countryErrorMessage;
    public Text cityName;
    public GameObject closeButton;
    public InputField searchInput;
    public InputField citySearchInput;
    public Toggle privacy;
    public Toggle terms;
    public B2CSignUp signupController;
    private int numberOfWrongFields;
    /// <summary>
    /// Only IsUserNameUnique sets this to true. An empty or malformed email skips that check, so it
    /// leaves this false and blocks submission.
    /// </summary>
    private bool isUsernameUnique;
    public Text privacyLabel;
    public Text termsLabel;
    public GameObject termsOfUsePanel;
    public GameObject privacyPolicyPanel;
    public GameObject privacyandTermsError;
    /// <summary>
    /// Filled by GetCountries and null until a load succeeds. ShowCountries and
    /// OnSearchValueChanged read it directly.
    /// </summary>
    private List<CountryEntity> Countries;
    private List<CountryEntity> cities;
    /// <summary>
    /// Holds the id of the last picked country or city, with -100 as the "nothing chosen" marker
    /// that CheckInfo tests. Picking a city overwrites the country id, and that is the value later
    /// sent as CountryId.
    /// </summary>
    public int selectedCityID;
    public GameObject countriesPopup;
    public Transform countriesGrid;
    public GameObject citiesPopup;
    public Transform citiesGrid;
    public GameObject countryPrefab;
    /// <summary>
    /// Captured in OnEnable from countryName before any pick changes it. It is used to restore
    /// label colors on reset and on errors being cleared.
    /// </summary>
    private Color originalColor;
    private bool isCityActive;
    public GameObject citiesGO;

    public void RegisterParent()
    {
        StartCoroutine(CheckInfo());
    }

    public void OnEnable()
    {
        // -100 has to match the value CheckInfo tests for "no country chosen".
        selectedCityID = -100;
        isCityActive = false;
        searchInput.text = string.Empty;
        citySearchInput.text = string.Empty;
        StartCoroutine(GetCountries());
        originalColor = countryName.color;
    }

    void OnDisable()
    {
        Debug.Log("Parent form Disabled");
        // Clears every input, toggle, label and error marker so that reopening the form starts
        // blank, and resets selectedCityID to -100.
        parentFirstNameIF.inputField.text = string.Empty;
        parentLastNameIF.inputField.text = string.Empty;
        parentEmailIF.inputField.text = string.Empty;
        parentPasswordIF.inputField.text = string.Empty;
        parentPhoneNameIF.inputField.text = string.Empty;
        selectedCityID = -100;
        parentEmailIF.ShowDefault();
        parentPasswordIF.ShowDefault();
        parentFirstNameIF.ShowDefault();
        parentLastNameIF.ShowDefault();
        searchInput.text = string.Empty;
        citySearchInput.text = string.Empty;
        privacy.isOn = false;
        terms.isOn = false;
        privacyLabel.color = Color.black;
        termsLabel.color = Color.black;
        privacyandTermsError.SetActive(false);
        numberOfWrongFields = 0;
        isUsernameUnique = false;
        countryName.text = "Choose country";
        countryName.color = originalColor;
        cityName.text = "Choose city";
        cityName.color = originalColor;
        countryOutline.effectColor = new Color(230, 230, 230, 128);
        countryErrorMessage.color = originalColor;
        countryErrorMessage.text = "Country";
        citiesGO.SetActive(false);
    }

    /// <summary>
    /// This is a coroutine because the uniqueness request is awaited partway through. Every check
    /// runs even after an earlier one fails, so all wrong fields are marked at once.
    /// </summary>
    private IEnumerator CheckInfo()
    {
        numberOfWrongFields = 0;
        isUsernameUnique = false;

        if (selectedCityID == -100)
        {
            numberOfWrongFields++;
            countryOutline.effectColor = Color.red;
            countryErrorMessage.color = Color.red;
            countryErrorMessage.text = "Choose country";
        }
        else
        {
            countryOutline.effectColor = new Color(230, 230, 230, 128);
            countryErrorMessage.color = originalColor;
            countryErrorMessage.text = "Country";
            // The chosen id is copied to B2CSignUp.countryId right here, before the other checks,
            // so it is set even if another field later fails.
            B2CSignUp.countryId = selectedCityID;
        }

        if (string.IsNullOrEmpty(parentEmailIF.text))
        {
            numberOfWrongFields += 1;
            parentEmailIF.ShowError();
        }
        else
        {
            if (EmailValidator.EmailIsValid(parentEmailIF.text))
            {
                parentEmailIF.ShowDefault();
                // Waits for the request and its retries to finish, so isUsernameUnique is settled
                // before the final test.
                yield return StartCoroutine(IsUserNameUnique());
            }
            else
            {
                numberOfWrongFields += 1;
                parentEmailIF.ShowError();
            }
        }

        if (string.IsNullOrEmpty(parentFirstNameIF.text))
        {
            numberOfWrongFields++;
            parentFirstNameIF.ShowError();
        }
        else
        {
            parentFirstNameIF.ShowDefault();
        }

        if (string.IsNullOrEmpty(parentLastNameIF.text))
        {
            numberOfWrongFields++;
            parentLastNameIF.ShowError();
        }
        else
        {
            parentLastNameIF.ShowDefault();
        }

        if (string.IsNullOrEmpty(parentPasswordIF.text))
        {
            numberOfWrongFields += 1;
            parentPasswordIF.ShowError();
        }
        else
        {
            Debug.Log("checking password");
            parentPasswordIF.ShowDefault();
        }

        // This policy check runs whether or not the empty check above failed. Each failure adds to
        // the count, and whichever check runs last decides how the field looks. Any non-zero count
        // blocks submission either way.
        if(!PasswordPolicy.IsValid(parentPasswordIF.text))
        {
            numberOfWrongFields += 1;
            parentPasswordIF.ShowError();
        }
        else
        {
            parentPasswordIF.ShowDefault();
        }

        if (!privacy.isOn)
        {
            numberOfWrongFields++;
            privacyLabel.color = Color.red;
            privacyandTermsError.SetActive(true);
        }
        else
        {
            privacyLabel.color = Color.black;
            privacyandTermsError.SetActive(false);
        }

        // Together with the privacy branch, this leaves privacyandTermsError visible if either
        // toggle is off. When terms is on, the error's visibility follows the privacy toggle.
        if (!terms.isOn)
        {
            numberOfWrongFields++;
            termsLabel.color = Color.red;
            privacyandTermsError.SetActive(true);
        }
        else
        {
            termsLabel.color = Color.black;
            privacyandTermsError.SetActive(!privacy.isOn);
        }

        // Both conditions are needed because a taken email does not add to numberOfWrongFields. It
        // only leaves isUsernameUnique false.
        if (isUsernameUnique && numberOfWrongFields == 0)
        {
            StartCoroutine(RegisterParent(parentEmailIF.text, parentPasswordIF.text));
        }
    }

    /// <summary>
    /// Posts the new account, retrying up to 3 times on network or HTTP errors. The form is built
    /// once and reused for every attempt.
    /// </summary>
    public IEnumerator RegisterParent(string email, string password)
    {

        WWWForm form = new WWWForm();
        form.AddField("FirstName", parentFirstNameIF.text );
        form.AddField("LastName", parentLastNameIF.text);
        form.AddField("ArabicName", parentFirstNameIF.text + " " + parentLastNameIF.text);


        if(string.IsNullOrEmpty(parentPhoneNameIF.text))
        {
            // An empty phone number is sent as the literal "NA".
            form.AddField("PhoneNumber", "NA");
        }
        else
        {
            form.AddField("PhoneNumber", parentPhoneNameIF.text);
        }

        // When a city was picked after the country, CountryId carries the city id, because both
        // picks write selectedCityID.
        form.AddField("CountryId", selectedCityID);

        // UserName and Email both get the lower-cased email, the same casing the uniqueness query
        // uses.
        form.AddField("UserName", email.ToLower());
        form.AddField("Password", password);
        form.AddField("Email", email.ToLower());
        form.AddField("SecurityRoleId", 15);
        // Stored before the request so B2CChildrenInfo.ClearData can prefill each child's last
        // name with the parent's.
        B2CSignUp.childLastName = parentLastNameIF.text;


        // Retry logic
        int maxRetryCount = 3;
        int retryCount = 0;
        bool isSuccess = false;

        // The loop ends at the first response without a network or HTTP error, or after 3 failed
        // attempts. After 3 failures nothing is shown beyond the log.
        while (retryCount < maxRetryCount && !isSuccess)
        {
            string uri = "https://backend.example/api/subscribers/AddNewBCSubscriber";
            using (UnityWebRequest www = UnityWebRequest.Post(uri, form))
            {
                signupController.StartLoading();
                yield return www.SendWebRequest();
                signupController.EndLoading();

                if (www.isNetworkError || www.isHttpError)
                {
                    Debug.Log(www.error);
                    retryCount++;
                }
                else
                {
                    isSuccess = true;
                    Debug.Log("Parent form upload complete! : " + www.downloadHandler.text);
                    // The body is parsed as an int. A value of -2 outlines the email field in red,
                    // and a positive value is the new parent id. Any other value ends the loop
                    // with no further action, and a non-numeric body makes int.Parse throw.
                    B2CSignUp.parentId = int.Parse(www.downloadHandler.text);

                    if (B2CSignUp.parentId == -2)
                    {
                        parentEmailIF.GetComponent<Outline>().effectColor = Color.red;
                    }
                    else if (B2CSignUp.parentId > 0)
                    {
                        // Credentials go to PlayerPrefs only after a positive id arrives, with the
                        // username lower-cased.
                        PlayerPrefs.SetString("username", email.ToLower());
                        PlayerPrefs.SetString("password", password);
                        StartCoroutine(RegisterStep(B2CSignUp.parentId));
                    }
                }
            }
        }
    }



    /// <summary>
    /// Records step 1 for the new parent in a single attempt and advances the controller only if
    /// that request succeeds.
    /// </summary>
    IEnumerator RegisterStep(int parentId)
    {
        WWWForm form = new WWWForm();
        form.AddField("ParentId", parentId);
        form.AddField("StepNumber", 1);
        form.AddField("Details", 1);
        string uri = "https://backend.example/api/subscribers/InsertSignupSteps";
        using (UnityWebRequest www = UnityWebRequest.Post(uri, form))
        {
            signupController.StartLoading();
            yield return www.SendWebRequest();
            signupController.EndLoading();

            if (www.isNetworkError || www.isHttpError)
            {
                Debug.Log(www.error);
            }
            else
            {
                signupController.GoToNextStep();
            }
        }
    }


    /// <summary>
    /// Asks whether the trimmed, lower-cased, URL-escaped email is free, with up to 3 attempts on
    /// errors. A body of 1 means it is unique. Any other integer marks the field with ShowError(0)
    /// and leaves isUsernameUnique false, and so does running out of attempts.
    /// </summary>
    private IEnumerator IsUserNameUnique()
    {
        isUsernameUnique = false;

        string uri = "https://backend.example/api/subscribers/isusernameunique?username=" + UnityWebRequest.EscapeURL(parentEmailIF.text.ToLower().Trim());

        // Retry logic
        int maxRetryCount = 3;
        int retryCount = 0;
        bool isSuccess = false;

        while (retryCount < maxRetryCount && !isSuccess)
        {
            using (UnityWebRequest www = UnityWebRequest.Get(uri))
            {
                signupController.StartLoading();
                yield return www.SendWebRequest();
                signupController.EndLoading();

                if (www.isNetworkError || www.isHttpError)
                {
                    Debug.Log(www.error);
                    retryCount++;
                }
                else
                {
                    int result = int.Parse(www.downloadHandler.text);
                    if (result == 1)
                    {
                        isUsernameUnique = true;
                        parentEmailIF.ShowDefault();
                    }
                    else
                    {
                        isUsernameUnique = false;
                        parentEmailIF.ShowError(0);
                    }
                    isSuccess = true;
                }
            }
        }
        Debug.Log("Is username unique : " + isUsernameUnique);
    }


    public void ActivatePrivacy()
    {
        privacyPolicyPanel.SetActive(true);
    }

    public void ActivateTerms()
    {
        termsOfUsePanel.SetActive(true);
    }

    //Countries

    IEnumerator GetCountries()
    {
        // Loads the country list with up to 3 attempts. A network error, a missing data buffer, or
        // an empty or "null" body each use up one attempt.
        string uri = "https://backend.example/api/Countries/GetCountries";

        // Retry logic
        int maxRetryCount = 3;
        int retryCount = 0;
        bool isSuccess = false;

        while (retryCount < maxRetryCount && !isSuccess)
        {


            using (UnityWebRequest webRequest = UnityWebRequest.Get(uri))
            {
                signupController.StartLoading();
                yield return webRequest.SendWebRequest();
                signupController.EndLoading();

                if (webRequest.isNetworkError)
                {
                    Debug.Log("Erorr!");
                    retryCount++;
                }
                else
                {
                    if (webRequest.downloadHandler.data != null)
                    {
                        var content = System.Text.Encoding.UTF8.GetString(webRequest.downloadHandler.data);
                        Debug.Log("Countries : " + content);

                        if (!string.IsNullOrEmpty(content) && content != "null")
                        {
                            Countries = JsonConvert.DeserializeObject<List<CountryEntity>>(content);

                            // Sorting by English name with string.Compare gives the picker and the
                            // search results an alphabetical order.
                            Countries.Sort((x, y) => string.Compare(x.EnglishName, y.EnglishName));

                            if (Countries != null)
                            {
                                isSuccess = true;
                            }
                            else
                            {
                                // Handle null response
                                retryCount++;
                                Debug.Log(content);
                            }
                        }
                        else
                        {
                            retryCount++;
                        }
                    }
                    else
                    {
                        // Handle download handler error
                        retryCount++;
                        Debug.Log("Failed");
                    }
                }
            }
        }
    }

    /// <summary>
    /// Receives a picked country. Its id replaces any earlier selection, including a city, and the
    /// city label goes back to its prompt before cities are fetched for that country.
    /// </summary>
    public void OnCountrySelected(int id, string name)
    {
        selectedCityID = id;
        CloseGrid();
        cityName.text = "Choose city";
        cityName.color = originalColor;
        countryName.text = name;
        countryName.color = Color.black;

        StartCoroutine(GetCities());
    }

    public void OnCitySearchValueChanged()
    {
        foreach (Transform child in citiesGrid)
        {
            Destroy(child.gameObject);
        }

        // This is a case-insensitive substring match on the English name, so empty search text
        // matches every city. The old cells are destroyed first, so results replace the previous
        // list instead of being added to it.
        var searched = cities.Where(c => c.EnglishName.ToLower().Contains(citySearchInput.text.ToLower()));

        foreach (CountryEntity c in searched)
        {
            GameObject cell = Instantiate(countryPrefab, citiesGrid);
            // The last argument is true for city cells and false for country cells. That flag is
            // the only difference between the two cell setups.
            cell.GetComponent<CountryCell>().SetCellData(this, c.EnglishName, c.Id, true);
        }
    }

    public void OnSearchValueChanged()
    {
        foreach (Transform child in countriesGrid)
        {
            Destroy(child.gameObject);
        }

        var searched = Countries.Where(c => c.EnglishName.ToLower().Contains(searchInput.text.ToLower()));

        foreach (CountryEntity c in searched)
        {
            GameObject cell = Instantiate(countryPrefab, countriesGrid);
            cell.GetComponent<CountryCell>().SetCellData(this, c.EnglishName, c.Id, false);
        }
    }

    /// <summary>
    /// Rebuilds the full list each time the popup opens and hides closeButton while it is up.
    /// CloseGrid shows it again.
    /// </summary>
    public void ShowCountries()
    {
        foreach (Transform child in countriesGrid)
        {
            Destroy(child.gameObject);
        }
        closeButton.SetActive(false);
        Debug.Log("Showing countries");
        foreach (CountryEntity c in Countries)
        {
            GameObject cell = Instantiate(countryPrefab, countriesGrid);
            cell.GetComponent<CountryCell>().SetCellData(this, c.EnglishName, c.Id, false);
        }
        countriesPopup.SetActive(true);
    }

    public void ShowCities()
    {
        foreach (Transform child in citiesGrid)
        {
            Destroy(child.gameObject);
        }
        closeButton.SetActive(false);
        Debug.Log("Showing cities");
        foreach (CountryEntity c in this.cities)
        {
            GameObject cell = Instantiate(countryPrefab, citiesGrid);
            cell.GetComponent<CountryCell>().SetCellData(this, c.EnglishName, c.Id, true);
        }
        citiesPopup.SetActive(true);
    }

    /// <summary>
    /// Clears both search fields, not just the country one, so the next popup opens unfiltered.
    /// </summary>
    public void CloseGrid()
    {
        foreach (Transform child in countriesGrid)
        {
            Destroy(child.gameObject);
        }
        searchInput.text = string.Empty;
        citySearchInput.text = string.Empty;
        closeButton.SetActive(true);
        countriesPopup.SetActive(false);
    }

    public void CloseCitiesGrid()
    {
        foreach (Transform child in citiesGrid)
        {
            Destroy(child.gameObject);
        }
        searchInput.text = string.Empty;
        citySearchInput.text = string.Empty;
        closeButton.SetActive(true);
        citiesPopup.SetActive(false);
    }

    /// <summary>
    /// Fetches the areas for the chosen country in a single attempt, without the loading indicator.
    /// A non-empty list shows the city picker. An empty or null list hides it and blanks the city
    /// label, which leaves the country id as the selection.
    /// </summary>
    IEnumerator GetCities()
    {
        // This relies on selectedCityID still holding the country id that OnCountrySelected set
        // just before starting this coroutine.
        string uri = "https://backend.example/api/Countries/GetAreasInCountry?id=" + this.selectedCityID;

        using (UnityWebRequest webRequest = UnityWebRequest.Get(uri))
        {
            yield return webRequest.SendWebRequest();

            if (webRequest.isNetworkError)
            {
                Debug.Log("Erorr!");
            }
            else
            {
                if (webRequest.downloadHandler.data != null)
                {
                    var content = System.Text.Encoding.UTF8.GetString(webRequest.downloadHandler.data);
                    Debug.Log("Cites : " + content);

                    cities = JsonConvert.DeserializeObject<List<CountryEntity>>(content);

                    cities?.Sort((x, y) => string.Compare(x.EnglishName, y.EnglishName));

                    if (cities != null)
                    {
                        if (cities.Count > 0)
                        {
                            isCityActive = true;
                            citiesGO.SetActive(true);
                        }
                        else
                        {
                            CloseCitiesGrid();
                            citiesGO.SetActive(false);
                            cityName.text = string.Empty;
                            cityName.color = originalColor;
                        }
                    }
                    else
                    {
                        CloseCitiesGrid();
                        citiesGO.SetActive(false);
                        cityName.text = string.Empty;
                        cityName.color = originalColor;
                    }
                }
            }
        }
    }

    /// <summary>
    /// The city id overwrites the country id. CheckInfo then accepts the form with this value, and
    /// RegisterParent sends it as CountryId.
    /// </summary>
    public void OnCitySelected(int id, string name)
    {
        selectedCityID = id;
        CloseCitiesGrid();
        cityName.text = name;
        cityName.color = Color.black;
    }
}

/// <summary>
/// JSON shape shared by countries and cities. Newtonsoft fills it by property name, and the pickers
/// read only EnglishName and Id.
/// </summary>
public class CountryEntity
{

    public string CreatedBy { get; set; }
    public DateTime CreationDate { get; set; }
    public int Status { get; set; }
    public string ArabicName { get; set; }
    public string EnglishName { get; set; }
    public string AreaCode { get; set; }
    public int Id { get; set; }
    public int? ParentId { get; set; }
    public string MapGps { get; set; }
}
