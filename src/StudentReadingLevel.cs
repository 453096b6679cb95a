// The student's reading level as GetStudentLevel answers it: parentLevelID picks the bookshelf tab,
// subLevelID the sub-level button inside it.
public class StudentReadingLevel
{
    public int parentLevelID { get; set; }
    public int subLevelID { get; set; }
}
