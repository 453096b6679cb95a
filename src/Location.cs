using UnityEngine;

public class Location : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Public, so Unity serializes it and the Inspector can edit it.
    /// </summary>
    public int x;
    public int y;
}
