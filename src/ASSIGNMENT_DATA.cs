/*
 * Shared static store of three strings, three ints and two DateTimes, each publicly settable and
 * holding whatever was last assigned, with no validation.
 */
using System;
using UnityEngine;

public static class ASSIGNMENT_DATA
{
    public static string TOTAL { get; set; }
    public static string TIME { get; set; }
    public static string QUESTIONS_COUNT { get; set; }
    public static int COINS { get; set; }
    public static int DIAMONDS { get; set; }
    public static int OLD_DIAMONDS { get; set; }
    public static DateTime TIME_NOW { get; set; }
    public static DateTime TIME_FUTURE { get; set; }
}
