/*
 * Student profile record: id, first, last and Arabic names, avatar number, coin and diamond
 * totals, grade id and homeroom.
 */
using UnityEngine;

public class StudentData {
    public int studentID { get; set; }
    public string studentFirstName { get; set; }
    public string studentLastName { get; set; }
    public string studentArabicName { get; set; }
    public int studentAvatar { get; set; }
    public int studentCoins { get; set; }
    public int studentDiamonds { get; set; }
    public int gradeID { get; set; }
    public string homeroom { get; set; }

}
