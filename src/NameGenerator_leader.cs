using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// Names for a new player and for the leaderboard's sample players, drawn at random from the name
/// list in StreamingAssets, as NameGenerator draws the bots' names. Init bounds their length; without
/// it every name of the list may come.
/// </summary>
public class NameGenerator_leader : MonoBehaviour
{
	private const string namesFile = "names_leader.txt";
	private static List<string> names;
	private int minLength = 1;
	private int maxLength = int.MaxValue;

	public void Init(int minLength, int maxLength)
	{
		this.minLength = minLength;
		this.maxLength = maxLength;
	}

	public string NextName
	{
		get
		{
			if (names == null)
				names = new List<string>(File.ReadAllLines(Path.Combine(Application.streamingAssetsPath, namesFile)));

			List<string> fitting = names.FindAll(n => n.Length >= this.minLength && n.Length <= this.maxLength);
			return fitting[Random.Range(0, fitting.Count)];
		}
	}
}
