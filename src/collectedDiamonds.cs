/// <summary>
/// Diamonds a student earned on an assignment, with the homeroom, the student's mark and the total
/// mark as floats, and the assignment title.
/// </summary>
public class CollectedDiamonds
{
    public int assignmentId { get; set; }
    public int studentId { get; set; }
    public string homeroom { get; set; }
    public float studentMark { get; set; }
    public float totalMark { get; set; }
    public int diamond { get; set; }
    public string assignmentTitle { get; set; }
   
}
