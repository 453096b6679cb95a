/*
 * School row with an id, a full name, a short name and an Arabic name.
 */
using UnityEngine;

public class School
{
    public int ID { get; set; }
    public string SCHOOL_NAME { get; set; }
    public string SHORT_NAME { get; set; }
    public string SCHOOL_NAME_ARABIC { get; set; }
}
