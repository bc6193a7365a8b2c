using UnityEngine;

/// <summary>
/// The saved level counter, kept in PlayerPrefs. It is 0 when nothing is saved.
/// </summary>
public class PlayerData : MonoBehaviour
{
    public static int getLevel()
    {
        return PlayerPrefs.GetInt("Level");
    }

    public static void SetLevel(int level)
    {
        PlayerPrefs.SetInt("Level", level);
    }
}
