/*
 * A component holding two public integer arrays, both filled in through the Unity Inspector.
 */
using UnityEngine;

public class AchievementsDef : MonoBehaviour {
	public int[] RewardAmount;

	public int[] AchievementPoint;
}
