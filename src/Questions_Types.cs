/*
 * A question-type row with the server's fields, a constructor that takes the two descriptions, and
 * a toQuery that builds comma-separated text.
 */
using UnityEngine;

public class Questions_Types: IdeaEntity
{
    public static readonly string SINGLE_QOUTE = "'";
    public static readonly string COMMA = ",";
    /// <summary>
    /// This is the only constructor, so Json.NET uses it when QuestionsTypes deserializes the list.
    /// </summary>
    public Questions_Types(string tYPE_DESC_E, string tYPE_DESC_A)
    {
       
        this.TYPE_DESC_E = tYPE_DESC_E;
        this.TYPE_DESC_A = tYPE_DESC_A;
       
    }

    public int ID { get; set; }
    public string TYPE_DESC_E { get; set; }
    public string TYPE_DESC_A { get; set; }
    public int STATUS { get; set; }
    public string CREATION_DATE { get; set; }
    public string CREATED_BY { get; set; }
    public string DISPLAY_NAME { get; set; }
    public string CONTENT_TYPE { get; set; }

    public string INTERACTIVITY { get; set; }

    public override string toQuery()
    {
        // After ?ID come the English and Arabic descriptions in quotes, then fixed literals for
        // status, creation date and creator, the English description again and the quoted text
        // null twice; only the two descriptions come from the object.
        return "?" + base.toQuery() + COMMA + SINGLE_QOUTE + TYPE_DESC_E + SINGLE_QOUTE + COMMA + SINGLE_QOUTE + TYPE_DESC_A + SINGLE_QOUTE + COMMA + 0 + COMMA + "'19-JUL-18'" + COMMA + "'JDOE'" + COMMA + SINGLE_QOUTE + TYPE_DESC_E + SINGLE_QOUTE + COMMA + "'null'" + COMMA + "'null'";
    }


}
