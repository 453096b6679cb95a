using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Networking;
using SolriRia.Util.Inforamtion;
using UnityEngine.UI;
using UserEntityModel;
using Newtonsoft.Json;
using SolriRia.PackageManger;

/// <summary>
/// Declares no members, so attaching it has no effect.
/// </summary>
public class CreateChildInfo : MonoBehaviour
{

}
