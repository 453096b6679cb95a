/*
 * Declares IQuestionType, whose single Init method takes no arguments and returns nothing.
 */
using UnityEngine;

public interface IQuestionType
{
    void Init();
}
