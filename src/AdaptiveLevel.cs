/// <summary>
/// Type of AdaptiveQuestion's private mADAPTIVE_LEVEL field, which nothing reads or sets; no value
/// is used.
/// </summary>
public enum AdaptiveLevel
{
}
