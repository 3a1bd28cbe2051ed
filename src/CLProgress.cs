using UnityEngine;

/// <summary>
/// Stores the level the next load of the level scene starts.
/// </summary>
public class CLProgress : MonoBehaviour
{
    public void updateLevel(string key, int levelId)
    {
        PlayerPrefs.SetInt(key, levelId + 1);
    }
}
