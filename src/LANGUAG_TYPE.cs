/// <summary>
/// Subjects by the language they are taught in, compared with InformationSubscriber.SUBJECT_ID.
/// </summary>
public enum LANGUAG_TYPE
{
    /// <summary>Subject 1: Arabic.</summary>
    ARABI = 1,
    /// <summary>Subject 2: taught in Arabic (mathematics), with numbers and symbols.</summary>
    ARABI_ENG = 2,
    /// <summary>Subject 3: English.</summary>
    ENG = 3
}
