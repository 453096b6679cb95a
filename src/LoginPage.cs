/*
 * Declares an empty LoginPage MonoBehaviour with no fields or methods.
 */
using UnityEngine;
using UnityEngine.UI;
using Newtonsoft.Json;
using WebService;

#region LoginPage

public class LoginPage : MonoBehaviour
{

}

#endregion
