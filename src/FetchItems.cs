/*
 * Empty virtual hooks for listing items and placing them on the stage, for subclasses to fill.
 */
using UnityEngine;

public class FetchItems : MonoBehaviour {

	public virtual void FetchInList(){
        
    }
    
    public virtual void FitchToStage(){
        
    }
}
