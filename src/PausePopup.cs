/*
 * An empty component whose explicit constructor does nothing.
 */
using UnityEngine;

public class PausePopup : MonoBehaviour
{
    public PausePopup()
    {

    }
}
