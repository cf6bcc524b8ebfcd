/*
 * Empty component: Start and Update have no body and add no behaviour.
 */
using UnityEngine;

public class ScoreBoardImage_m : MonoBehaviour {
    void Start () {
    
    }
    
//_____________________________________________
    
    void Update () {
    
    }
}
