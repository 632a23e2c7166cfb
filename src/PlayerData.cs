/*
 * One player's leaderboard record, converted to and from JSON with Unity's JsonUtility.
 * LoadFromJson overwrites fields in place, so any field missing from the JSON keeps its current
 * value.
 */
using UnityEngine;

public class PlayerData : MonoBehaviour
{
	[SerializeField]public string _uid;
	[SerializeField]public string namePlayer;
	[SerializeField] public int idIcon;
	[SerializeField]public int winCount;
	[SerializeField]public int loseCount;
	[SerializeField]public int winPercent;
	[SerializeField] public int levelRating;

	public void LoadFromJson(string json)
	{
		JsonUtility.FromJsonOverwrite(json, this);
	}
	public string SaveToJson()
	{
		return JsonUtility.ToJson(this);
	}
}
