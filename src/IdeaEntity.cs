/*
 * Base for entities rendered as comma-separated query text. toQuery yields the literal ID, which
 * subclasses put in front of their own values, and two helpers format dates.
 */
using System;
using UnityEngine;

public class IdeaEntity
{
    private readonly string id = "ID";

    public virtual string toQuery()
    {
        return id;
    }

    protected string dateToString(System.DateTime date)
    {
        // Ignores the date and always returns the text sysdate.
        return "sysdate";
    }
    
    protected static long getStartDateFormat(System.DateTime date)
    {
        long formattedDate;
        // Gives a 14-digit number from year down to seconds, so later times give larger values.
        formattedDate = long.Parse(date.ToString("yyyyMMddHHmmss"));
        return formattedDate;
    }
}
