/// <summary>
/// Picks one of three split modes: Word, Char or Number.
/// </summary>
public enum Split
{
    Word,
    Char,
    Number
}
