using UnityEngine;

/// <summary>
/// Main menu script; keeps the environment chosen in the menu.
/// </summary>
public class MenuMaster : MonoBehaviour
{
    /// <summary>
    /// Static, so the chosen environment survives the load of the GamePlay scene, where
    /// EnvironmentHander reads it.
    /// </summary>
    public static int EnvironmentNo;
}
