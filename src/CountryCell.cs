using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A row of the sign-up form's country and area pickers. Tapping it hands its id and name back to
/// the form: an area of the chosen country (isParentCountry) goes to OnCitySelected, a country
/// to OnCountrySelected.
/// </summary>
public class CountryCell : MonoBehaviour
{
    public Text nameText;
    public Button button;

    public void SetCellData(B2CParentInitialForm form, string countryName, int countryId, bool isParentCountry)
    {
        nameText.text = countryName;
        button.onClick.AddListener(() =>
        {
            if (isParentCountry)
            {
                form.OnCitySelected(countryId, countryName);
            }
            else
            {
                form.OnCountrySelected(countryId, countryName);
            }
        });
    }
}
