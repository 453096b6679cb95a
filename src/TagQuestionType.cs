/*
 * Publishes the last awakened instance through instance and, in Start, points QuestionType at its
 * own GameObject.
 */
using UnityEngine;

public class TagQuestionType : MonoBehaviour
{
    public static TagQuestionType instance;
    public GameObject QuestionType;
    void Awake()
    {
        instance = this;
    }
    void Start()
    {
        QuestionType = this.gameObject;
    }
}
