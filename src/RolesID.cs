/// <summary>
/// SECURITY_ROLE_ID of the staff accounts that review questions in the approval scene. The other
/// roles (3 school student, 4 school parent, 15 home parent, 16 home child) are compared as plain
/// numbers elsewhere; the staff roles take the free numbers 5-10 between them, in the order the
/// approval services are listed (teacher, editor, the three language editors, reviewer).
/// </summary>
public enum RolesID
{
    Teacher = 5,
    Editor = 6,
    Editor2 = 7,
    Editor3 = 8,
    Editor4 = 9,
    Editor5 = 10
}
