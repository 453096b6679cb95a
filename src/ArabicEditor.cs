/*
 * Declares an empty class with no members; nothing here runs.
 */
using UnityEngine;

public class ArabicEditor
{
    
}
