using UnityEngine;

/// <summary>
/// Holds the level's kill count; the scene sets NoEnemies to the level's enemy total.
/// </summary>
public class cutscenescript : MonoBehaviour
{
    public int killCount;
    public int NoEnemies;
}
