/*
 * Data holder for a question type: its id, English and Arabic descriptions, status, and update and
 * creation times.
 */
using System;
using UnityEngine;

public class QuestionsTypesEntity{

    public int id { get; set; }
    public string typE_DESC_E { get; set; }
    public string typE_DESC_A { get; set; }
    public int status { get; set; }
    public DateTime updatedOn { get; set; }
    public DateTime createdOn { get; set; }
}
