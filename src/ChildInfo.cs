/*
 * Carries one child's sign-up data. B2CChildrenInfo.GetChildInfo fills only the names, DateOfBirth
 * and StdSchool.
 */
using System;

public class ChildInfo
{
    public string FirstName { get; set; }
    public string LastName { get; set; }
    public string UserName { get; set; }
    public string Password { get; set; }
    public int Day { get; set; }
    public int Month { get; set; }
    public int Year { get; set; }
    public string DateOfBirth { get; set; }
    public string StdSchool { get; set; }

    /// <summary>
    /// True only when all four strings are non-empty and Day, Month and Year are all non-zero.
    /// DateOfBirth and StdSchool are not checked.
    /// </summary>
    public bool IsCompleted()
    {
        if (!String.IsNullOrEmpty(FirstName)
            && !String.IsNullOrEmpty(LastName)
            && !String.IsNullOrEmpty(UserName)
            && !String.IsNullOrEmpty(Password)
            && Day != 0 && Month != 0 && Year != 0 )
        {
            return true;
        }
        return false;
    }
}
