using UnityEngine;

/// <summary>
/// Every Unity callback here is empty, so adding this component changes no behaviour.
/// </summary>
public class FactoryDestroyer : MonoBehaviour
{
    private void OnDisable()
    {
    }

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }


}
