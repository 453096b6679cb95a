/*
 * Declares an empty MonoBehaviour component with no fields or behavior.
 */
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.UI;


public class SubSkillPage : MonoBehaviour
{
}
