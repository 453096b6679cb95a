/*
 * A store item held by a student, with subject, region, item number and level, an integer status
 * and the status date as text.
 */
using UnityEngine;

public class StudentStoreEntity
{ 
    public string ID { get; set; }
    public string SUBJECT_ID { get; set; }
    public int REGION { get; set; }
    public string ITEM { get; set; }
    public int ITEM_STATUS { get; set; }
    public string STUDENT_ID { get; set; }
    public string STATUS_DATE { get; set; }
    public int ITEM_NO { get; set; }
    public int ITEM_LEVEL { get; set; }
}
