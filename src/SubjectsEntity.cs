/*
 * Subject record with a name, a string id, a number, and update and creation times.
 */
using System;
using UnityEngine;

public class  SubjectsEntity  {
    public string name { get; set; }
    public string id { get; set; }
    public int number { get; set; }
    public DateTime updatedOn { get; set; }
    public DateTime createdOn { get; set; }
}
