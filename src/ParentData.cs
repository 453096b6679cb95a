/*
 * Serializable data record for a user account as the app holds it, covering identity, login,
 * school placement, subscription, rewards and status values.
 */
using System;
using UnityEngine;
[System.Serializable]
public class ParentData  {


    public int ID { get; set; }
    public string FIRST_NAME { get; set; }
    public string LAST_NAME { get; set; }
    public string USERNAME { get; set; }
    /// <summary>
    /// Birth and creation dates are DateTime values, while EXPIRY_DATE below is kept as a string.
    /// </summary>
    public DateTime DATE_OF_BIRTH { get; set; }
    public string EMAIL { get; set; }
    public string PASSWORD { get; set; }
    public int GEOGRAPHY_ID { get; set; }
    public int SECURITY_ROLE_ID { get; set; }
    public int GRADE_ID { get; set; }
    public int STATUS { get; set; }
    public DateTime CREATION_DATE { get; set; }
    public string CREATED_BY { get; set; }
    public int NUMBER_OF_STUDENT { get; set; }
    public string PHONE { get; set; }
    public string SUBJECTS { get; set; }
    public int PACKAGE { get; set; }
    public string EXPIRY_DATE { get; set; }
    public int GENDER { get; set; }
    public string LIST_COUNTRIES { get; set; }
    public string HOMEROOM { get; set; }
    public string ACTIVE_DIRECTORY_ID { get; set; }
    public string USER_TYPE { get; set; }
    public decimal PRACTICE_TIME { get; set; }
    public int MISSIONS { get; set; }
    public int SKILLS { get; set; }
    /// <summary>
    /// Newly earned rewards are held as one string, as are SUBJECTS and LIST_COUNTRIES above.
    /// </summary>
    public string NEW_EARNED_REWARDS { get; set; }
    public int COINS { get; set; }
    public int DIAMONDS { get; set; }
    public int HASASSIGNMENT { get; set; }
    public string GRADE_NAME { get; set; }
    public string CLASS { get; set; }
    public int SCHOOL_ID { get; set; }
    public int ERROR_CODE { get; set; }
    public string AVATAR { get; set; }
    public string ARABIC_FULL_NAME { get; set; }
    /// <summary>
    /// ISFIRSTLOGIN and IsTestCompleted are ints, not bools.
    /// </summary>
    public int ISFIRSTLOGIN { get; set; }
    public string Token { get; set; }
    public int IsTestCompleted { get; set; }


}
