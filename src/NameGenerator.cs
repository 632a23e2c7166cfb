using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps one persistent name list for bot names across scene loads.
/// </summary>
public class NameGenerator : MonoBehaviour
{
    private static NameGenerator Instance;
    private static List<string> Names ;
    [Header("Файл списка имен")]
    public TextAsset textAsset;

    void Awake()
    {
        // A second copy removes only this component, not its GameObject.
        if (Instance != null) {
            Destroy(this);
            return;
        }
        Instance = this;
        Names = TextAssetToList(textAsset);
        DontDestroyOnLoad(this);
    }

    private List<string> TextAssetToList(TextAsset ta)
    {
        if (ta == null) return new List<string>();
        // Splits on '\n' and '\r' and drops the empty entries, so a final newline or Windows line
        // endings add no empty or broken names.
        return new List<string>(ta.text.Split(new char[] { '\n', '\r' }, System.StringSplitOptions.RemoveEmptyEntries));
    }

    public static string GetRandomName()
    {
        // Falls back to a fixed name when there is no instance or no names.
        if ( (Instance == null) || (Names == null) || (Names.Count == 0)) return "Android";

        return Names[Random.Range(0, Names.Count)];
    }
}
