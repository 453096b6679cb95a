using SolriRia;
using RepeatingType;
using SequenceType;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Serialises the student's current answer for a question type into one string for submission.
/// </summary>
public class StudentGivenAnswer
{

    /// <summary>
    /// Returns null when SwitchTabAnswer has no WrongButton collection; otherwise items are joined
    /// with "#@#" and pairs inside an item with "$@$", e.g. "12$@$0#@#7$@$1".
    /// </summary>
    public static string GivenAnswer(int questionTypeId)
    {

        List<string> answer = new List<string>();

        if (SwitchTabAnswer.instance.WrongButton != null)
        {

            switch (questionTypeId)
            {
                // Ordering types send each answer id with its position under the answer parent, so
                // the sibling order is the student's chosen order.
                case 81:
                    {
                        foreach (Transform objects in SwitchTabAnswer.instance.StudentAnswerd.GetComponent<OrderHorizontalController>().answerParent.transform)
                        {
                            answer.Add(objects.GetComponent<CheckOrderType>().AnswerId + "$@$" + objects.GetSiblingIndex());
                        }

                        return string.Join("#@#", answer.ToArray());
                    }

                case 8:
                    {
                        foreach (Transform objects in SwitchTabAnswer.instance.StudentAnswerd.GetComponent<OrderVerticalController>().answerParent.transform)
                        {
                            answer.Add(objects.GetComponent<CheckOrderType>().AnswerId + "$@$" + objects.GetSiblingIndex());
                        }

                        return string.Join("#@#", answer.ToArray());
                    }
                // Repeating type sends only how many items were dropped into the box, e.g. "4".
                case 15:
                    {
                        int CountChildren = SwitchTabAnswer.instance.StudentAnswerd.GetComponent<RepeatingTypeController>().answerParent.GetComponent<RepeatingManager>().DropBox.transform.childCount;

                        return CountChildren.ToString().Trim();

                    }
                // Match-line types keep their answer in a static string filled by the controller,
                // not in the WrongButton list.
                case 33:
                    {
                        return MatchLineController.answerStudent.Trim();
                    }

                case 32:
                    {
                        return MediaMatchLineController.answerStudent.Trim();
                    }

                default:
                    {
                        // Null entries are skipped, so destroyed answer objects simply drop out of
                        // the joined result.
                        foreach (GameObject objects in SwitchTabAnswer.instance.WrongButton)
                        {
                            if (objects != null)
                            {
                                switch (questionTypeId)
                                {
                                    case 51:
                                    case 52:
                                    case 54:
                                    case 57:
                                    case 5:
                                        {
                                            answer.Add(objects.GetComponent<UtilityTypeClick>()
                                                  .answerObject.id.ToString().Trim());
                                            break;
                                        }
                                    case 90:
                                    case 91:
                                    case 95:
                                    case 96:
                                    case 97:
                                    case 9:
                                    case 29:
                                        {
                                            // Input types contribute only when the object has
                                            // children, so an empty slot adds nothing instead of
                                            // an empty item.
                                            if (objects.transform.childCount > 0)
                                            {
                                                answer.Add(objects.GetComponent<InputField>().text.Trim());
                                            }
                                            break;
                                        }
                                    case 93:
                                        {
                                            if (objects.transform.childCount > 0)
                                            {
                                                answer.Add(objects.GetComponent<ArrowClock>().timeFormate.Trim());
                                            }
                                            break;
                                        }
                                    case 102:
                                        {
                                            if (objects.transform.childCount > 0)
                                            {
                                                // Each dragged item is paired with the
                                                // correct-answer value of the drop destination it
                                                // sits under.
                                                foreach (Transform item in objects.transform)
                                                {
                                                    answer.Add(item.GetComponent<DragableUI>().AnswerId+"$@$"+item.GetComponentInParent<DropDestination>().correctAnswer.Trim());
                                                }
                                            }
                                            break;
                                        }
                                    // Types 11 and 12 fall through to 18 and send the object's
                                    // sibling index as the answer.
                                    case 11:
                                    case 12:



                                    case 18:
                                        {
                                            answer.Add(objects.transform.GetSiblingIndex().ToString().Trim());
                                            break;
                                        }

                                    case 17:
                                        {
                                            answer.Add(objects.GetComponent<DropSplitChar>().AnswerId.ToString().Trim());
                                            break;
                                        }
                                    // Comparison drags send the dragged id paired with the id of
                                    // the container it was dropped into.
                                    case 105:
                                    case 106:
                                    case 107:
                                    case 108:
                                        {
                                            answer.Add(objects.GetComponent<DragComparsion>().AnswerId.ToString().Trim()
                                                + "$@$" + objects.GetComponentInParent<DropComparisonContainer>().AnswerDropId.ToString().Trim());
                                            break;
                                        }
                                    case 109:
                                        {
                                            answer.Add(objects.GetComponent<DragComparsion>().AnswerId.ToString().Trim()
                                                + "$@$" + objects.GetComponentInParent<DropComparisonContainer>().AnswerDropId.ToString().Trim());
                                            break;
                                        }
                                    case 104:
                                        {
                                            answer.Add(objects.GetComponent<DragComparsion>().AnswerId.ToString().Trim());                                           
                                            break;
                                        }
                                    case 201:
                                    case 202:
                                    case 203:
                                    case 204:
                                    case 205:
                                        {
                                            answer.Add(objects.GetComponent<UtilityTypeClick>().answerObject.id.ToString().Trim());
                                            break;
                                        }
                                    case 10:
                                        {
                                            answer.Add(objects.GetComponent<UtilityClickSequenceType>().AnswerId.ToString().Trim());
                                            break;
                                        }
                                    // Any other type sends the first child Text's content, which
                                    // is taken as the displayed answer.
                                    default:
                                        {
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
        return null;
    }


}
