/*
 * Declares an empty component with no fields or methods; attaching it adds no behaviour.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Networking;
using UnityEngine.UI;
using Newtonsoft.Json;

public class CreateChildInfo : MonoBehaviour
{

}
