/*
 * Plain data object describing a user account, derived from IdeaEntity. It covers identity,
 * contact, school and grade, subscription package and expiry, rewards and progress flags. It has
 * no logic, and every property is an auto-property starting at its type's default.
 */
using System;

public class Subscriber : IdeaEntity
{
    public Subscriber() { }
    public int ID { get; set; }
    public string FIRST_NAME { get; set; }
    public string LAST_NAME { get; set; }
    public string USERNAME { get; set; }
    /// <summary>
    /// An unset DateTime here holds DateTime.MinValue, not null.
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
    /// <summary>
    /// Expiry is kept as a string, unlike the DateTime fields, so comparing it as a date requires
    /// parsing it first.
    /// </summary>
    public string EXPIRY_DATE { get; set; }
    public int GENDER { get; set; }
    public string LIST_COUNTRIES { get; set; }
    public string HOMEROOM { get; set; }
    public string ACTIVE_DIRECTORY_ID { get; set; }
    public string USER_TYPE { get; set; }
    public decimal PRACTICE_TIME { get; set; }
    public int MISSIONS { get; set; }
    public int SKILLS { get; set; }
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
    public int ISFIRSTLOGIN { get; set; }
    public string Token { get; set; }
    /// <summary>
    /// This is an int here, while InformationSubscriber.IsTestCompleted is a bool, so copying
    /// between them needs an explicit conversion.
    /// </summary>
    public int IsTestCompleted{get;set;}
    public int IsLvlReadTestCompleted{get;set;}




}
