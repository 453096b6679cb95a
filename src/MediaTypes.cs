/// <summary>
/// Media ids of a question or answer (questionMediaId / answerMediaId), cast to int as case labels.
/// Id 0 is handled apart by the callers and means text.
/// </summary>
public enum MediaTypes
{
    AUDIO_TYPE = 2,
    IMAGE_TYPE = 3,
    TEXT_TYPE = 4
}
