/*
 * Marks an orderable child with its expected sibling index, stored as text.
 */
using UnityEngine;

public class CheckOrderType : MonoBehaviour
{
    public string indexCorrect;
    public int AnswerId;
    public ISolver solver;




}
