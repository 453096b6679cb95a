/*
 * Defines ParameterType with two choices: Value or Reference.
 */
namespace ThunderEvents
{
    public enum ParameterType
    {
        Value,
        Reference
    }
}
