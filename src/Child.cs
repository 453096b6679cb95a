/// <summary>
/// Plain data holder for one student record: an id, three name forms, avatar, coin and diamond
/// counts, a grade id, a homeroom, and two integer status fields. It has no behavior of its own.
/// </summary>
public class Child
{
        public int StudentID { get; set; }
        public string StudentFirstName { get; set; }
        public string StudentLastName { get; set; }
        public string StudentArabicName { get; set; }
        public int StudentAvatar { get; set; }
        public int StudentCoins { get; set; }
        public int StudentDiamonds { get; set; }
        public int GradeID { get; set; }
        public string homeroom { get; set; }
        public int IsTestCompleted { get; set; }
        public int StudentFirstLogin { get; set; }
    
}
