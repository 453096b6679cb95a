/*
 * Serialises the student's answer to the current question into one string, according to the
 * question type passed in. It reads the live answer UI through the SwitchTabAnswer singleton.
 * Depending on type, that means ordered children of an answer parent, a drop-box child count,
 * static match-line results, or the objects listed in WrongButton. Items are joined with "#@#",
 * and an item holding two values joins them with "$@$". It returns null when WrongButton is null,
 * and an empty string when the loop collects nothing.
 */
using SolriRia;
using RepeatingType;
using SequenceType;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class StudentGivenAnswer
{

    public static string GivenAnswer(int questionTypeId)
    {

        List<string> answer = new List<string>();

        // This null check guards every branch, including the order, repeating and match types that
        // never read WrongButton.
        if (SwitchTabAnswer.instance.WrongButton != null)
        {

            switch (questionTypeId)
            {
                // Children of answerParent are walked in hierarchy order, and each contributes its
                // AnswerId and current sibling index. For example, children with AnswerIds 7 and 3
                // give "7$@$0#@#3$@$1".
                case (int)QuestionType.ORDER_HORIZONTAL:
                    {
                        foreach (Transform objects in SwitchTabAnswer.instance.StudentAnswerd.GetComponent<OrderHorizontalController>().answerParent.transform)
                        {
                            answer.Add(objects.GetComponent<CheckOrderType>().AnswerId + "$@$" + objects.GetSiblingIndex());
                        }

                        return string.Join("#@#", answer.ToArray());
                    }

                case (int)QuestionType.ORDER_VERTICAL:
                    {
                        foreach (Transform objects in SwitchTabAnswer.instance.StudentAnswerd.GetComponent<OrderVerticalController>().answerParent.transform)
                        {
                            answer.Add(objects.GetComponent<CheckOrderType>().AnswerId + "$@$" + objects.GetSiblingIndex());
                        }

                        return string.Join("#@#", answer.ToArray());
                    }
                case (int)QuestionType.REPEATING:
                    {
                        // The answer is the number of objects dropped into the DropBox, so four
                        // dropped items give "4".
                        int CountChildren = SwitchTabAnswer.instance.StudentAnswerd.GetComponent<RepeatingTypeController>().answerParent.GetComponent<RepeatingManager>().DropBox.transform.childCount;

                        return CountChildren.ToString().Trim();

                    }
                case (int)QuestionType.MATCH_LINE:
                    {
                        // Both match-line types return a static string kept by their controller,
                        // trimmed, without looking at WrongButton.
                        return MatchLineController.answerStudent.Trim();
                    }

                case (int)QuestionType.MEDIA_MATCH_LINE:
                    {
                        return MediaMatchLineController.answerStudent.Trim();
                    }

                default:
                    {
                        // Entries left null in WrongButton are skipped, so they add no empty item
                        // to the joined string.
                        foreach (GameObject objects in SwitchTabAnswer.instance.WrongButton)
                        {
                            if (objects != null)
                            {
                                switch (questionTypeId)
                                {
                                    case (int)QuestionType.LONG_CLICK:
                                    case (int)QuestionType.VERY_LONG_CLICK:
                                    case (int)QuestionType.TIME_CLICK:
                                    case (int)QuestionType.OPERATION_REPEATING_PICTUERS:
                                    case (int)QuestionType.SHORT_CLICK:
                                        {
                                            // Click types record the id of the answerObject held
                                            // by the entry's UtilityTypeClick.
                                            answer.Add(objects.GetComponent<UtilityTypeClick>()
                                                  .answerObject.id.ToString().Trim());
                                            break;
                                        }
                                    case (int)QuestionType.MULTI_FILL:
                                    case (int)QuestionType.TIME_FILL:
                                    case (int)QuestionType.REPEATING_FILL:
                                    case (int)QuestionType.OPERATION_VERTICAL_FILL:
                                    case (int)QuestionType.EQUEATION_FILL:
                                    case (int)QuestionType.ONE_FILL:
                                    case (int)QuestionType.OPERATION_FILL_NUMBER_LINE:
                                        {
                                            // For input types an entry counts only when it has at
                                            // least one child transform. The text then comes from
                                            // the InputField on the entry itself.
                                            if (objects.transform.childCount > 0)
                                            {
                                                answer.Add(objects.GetComponent<InputField>().text.Trim());
                                            }
                                            break;
                                        }
                                    case (int)QuestionType.CLICK_CLOCK:
                                        {
                                            if (objects.transform.childCount > 0)
                                            {
                                                answer.Add(objects.GetComponent<ArrowClock>().timeFormate.Trim());
                                            }
                                            break;
                                        }
                                    case (int)QuestionType.DRAG_DROP_DESTIANTION:
                                        {
                                            if (objects.transform.childCount > 0)
                                            {
                                                // Every dragged child of the destination becomes its
                                                // own item. Each one pairs the child's AnswerId with
                                                // the correctAnswer of the nearest DropDestination
                                                // found from the child upwards, so two children on
                                                // one destination give two items.
                                                foreach (Transform item in objects.transform)
                                                {
                                                    answer.Add(item.GetComponent<DragableUI>().AnswerId+"$@$"+item.GetComponentInParent<DropDestination>().correctAnswer.Trim());
                                                }
                                            }
                                            break;
                                        }
                                    // SPLIT_CHAR and SPLIT_WORD have no body of their own and fall
                                    // through to SPLIT_WORD_DRAG_DROP, so all three record the
                                    // entry's sibling index.
                                    case (int)QuestionType.SPLIT_CHAR:
                                    case (int)QuestionType.SPLIT_WORD:



                                    case (int)QuestionType.SPLIT_WORD_DRAG_DROP:
                                        {
                                            answer.Add(objects.transform.GetSiblingIndex().ToString().Trim());
                                            break;
                                        }

                                    case (int)QuestionType.SPLIT_CHAR_DRAG_DROP:
                                        {
                                            answer.Add(objects.GetComponent<DropSplitChar>().AnswerId.ToString().Trim());
                                            break;
                                        }
                                    case (int)QuestionType.DRAG_DROP_FREEZE_OBJCET:
                                    case (int)QuestionType.DRAG_DROP_FREEZE_END_OBJECT:
                                    case (int)QuestionType.DRAG_DROP_FREEZE_FIRST_OBJECT:
                                    case (int)QuestionType.DRAG_DROP_FREEZE_END_LONG_OBJECT:
                                        {
                                            // Pairs the dragged object's AnswerId with the
                                            // AnswerDropId of the container above it, giving for
                                            // example "12$@$3".
                                            answer.Add(objects.GetComponent<DragComparsion>().AnswerId.ToString().Trim()
                                                + "$@$" + objects.GetComponentInParent<DropComparisonContainer>().AnswerDropId.ToString().Trim());
                                            break;
                                        }
                                    case (int)QuestionType.DRAG_DROP_FREEZE_CHAR_OBJCET:
                                        {
                                            answer.Add(objects.GetComponent<DragComparsion>().AnswerId.ToString().Trim()
                                                + "$@$" + objects.GetComponentInParent<DropComparisonContainer>().AnswerDropId.ToString().Trim());
                                            break;
                                        }
                                    case (int)QuestionType.DRAG_DROP_COMPARISON:
                                        {
                                            // Comparison records only the dragged object's id,
                                            // without the container.
                                            answer.Add(objects.GetComponent<DragComparsion>().AnswerId.ToString().Trim());                                           
                                            break;
                                        }
                                    case (int)QuestionType.AUDIO_CLICK_TYPE:
                                    case (int)QuestionType.IMAGE_CLICK_MEDIA:
                                    case (int)QuestionType.TEXT_CLICK_MEDIA:
                                    case (int)QuestionType.IMAGE_VERTICAL_CLICK_MEDIA:
                                    case (int)QuestionType.TEXT_EXTENSION_MEDIA:
                                        {
                                            answer.Add(objects.GetComponent<UtilityTypeClick>().answerObject.id.ToString().Trim());
                                            break;
                                        }
                                    case (int)QuestionType.SEQUENCE_TYPE:
                                        {
                                            answer.Add(objects.GetComponent<UtilityClickSequenceType>().AnswerId.ToString().Trim());
                                            break;
                                        }
                                    default:
                                        {
                                            // Any type not listed falls back to the first Text
                                            // found on the entry or below it, taken only when the
                                            // entry has children.
                                            if (objects.transform.childCount > 0)
                                            {
                                                answer.Add(objects.GetComponentInChildren<Text>().text.Trim());
                                            }
                                            break;
                                        }
                                }
                            }
                        }

                        return string.Join("#@#", answer.ToArray());


                    }

            }
        }
        // Reached only when WrongButton is null, since every case of the switch returns.
        return null;
    }


}
