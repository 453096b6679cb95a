using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The login scene's shared subscriber list; DashboarGame stores the legacy login answer here to
/// check rewards.
/// </summary>
public class LogIn : MonoBehaviour
{
    static public List<Subscriber> SUBSCRIBER = new List<Subscriber>(0);
}
