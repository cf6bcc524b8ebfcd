using UnityEngine;

/// <summary>
/// Single-player hoop: the same swing as RimMove_m, at the speed the level sets in fRimSpeed.
/// </summary>
public class RimScript : RimMove_m {
}
