/*
 * Backs one child's entry in the sign-up form: it checks the first name, last name and age fields,
 * switches each between an error and a default look, and turns the entered age into a birth-date
 * string for a ChildInfo. NumberOfUncompletedFields recounts from zero on every call and checks
 * this child's first name against every entry passed in others. GetChildInfo calls
 * CalculateDateOfBirth first, so the returned DateOfBirth always reflects the current age field.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using UnityEngine.UI;

public class B2CChildrenInfo : MonoBehaviour
{
    public InputFieldErrorMessage firstNameIF;
    public InputFieldErrorMessage lastNameIF;
    public InputFieldErrorMessage ageIF;
    public B2CSignUp signupController;
    public int numberOfUncompletedFields;
    public GameObject loading;
    public string dateOfBirth;

    public InputFieldErrorMessage stdSchool;

    // Start is called before the first frame update
    void Start()
    {
        ClearData();
    }

    public void ClearData()
    {
        numberOfUncompletedFields = 0;
        firstNameIF.inputField.text = string.Empty;
        lastNameIF.inputField.text = string.Empty;
        ageIF.inputField.text = string.Empty;
        firstNameIF.ShowDefault();
        lastNameIF.ShowDefault();
        ageIF.ShowDefault();
        stdSchool.inputField.text = string.Empty;
        stdSchool.ShowDefault();
        // This runs after the fields are cleared, so the last name is prefilled from
        // B2CSignUp.childLastName. B2CParentInitialForm sets that value to the parent's last name
        // before it registers.
        lastNameIF.inputField.text = B2CSignUp.childLastName;
    }

    public void NumberOfUncompletedFields(List<GameObject> others)
    {

        numberOfUncompletedFields = 0;
        // Age counts as wrong when it is empty or above 99: "100" fails and "99" passes. int.Parse
        // throws on text that is not numeric.
        if (string.IsNullOrEmpty(ageIF.text))
        {
            numberOfUncompletedFields++;
            ageIF.ShowError();
        }
        else if(int.Parse(ageIF.text) > 99)
        {
            numberOfUncompletedFields++;
            ageIF.ShowError();
        }
        else
        {
            ageIF.ShowDefault();
        }


        if (string.IsNullOrEmpty(firstNameIF.text))
        {
            numberOfUncompletedFields++;
            firstNameIF.ShowError();
        }
        else
        {
            firstNameIF.ShowDefault();
            int SameNameNum = 0;
            // Matches are exact, case-sensitive string comparisons. Only a count above one marks
            // the name as a duplicate with ShowError(0), so a single match passes.
            foreach (GameObject obj in others)
            {
                if (obj.GetComponent<B2CChildrenInfo>().firstNameIF.text == firstNameIF.text)
                {
                    SameNameNum++;
                }
            }
            if(SameNameNum > 1)
            {
                firstNameIF.ShowError(0);
                numberOfUncompletedFields++;
            }
        }

        if (string.IsNullOrEmpty(lastNameIF.text))
        {
            numberOfUncompletedFields++;
            lastNameIF.ShowError();
        }
        else
        {
            lastNameIF.ShowDefault();
        }
    }

    

    public ChildInfo GetChildInfo()
    {
        CalculateDateOfBirth();
        return new ChildInfo()
        {
            FirstName = firstNameIF.text,
            LastName = lastNameIF.text,
            DateOfBirth = dateOfBirth,
            StdSchool = stdSchool.text
        };
    }

    public void CalculateDateOfBirth()
    {
        if (!string.IsNullOrEmpty(ageIF.inputField.text.ToString()))
        {
            // Only the year is derived, and the day and month are always 01/01. An age of 8 in
            // year Y gives "01/01/" followed by Y minus 8. If the field is empty, dateOfBirth
            // keeps its previous value.
            int yearOfBirth = System.DateTime.Now.Year - int.Parse(ageIF.inputField.text.ToString());
            dateOfBirth = "01/01/" + yearOfBirth;
            Debug.Log("Date Of Birth = " + dateOfBirth);
        }

    }
}
