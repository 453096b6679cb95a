/// <summary>
/// Kind of question or answer data; fields of this type default to None.
/// </summary>
public enum QADataType
{
    None,
    Text,
    Image,
    Other
}
