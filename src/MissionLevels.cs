/*
 * Wraps an int array; lookups return -1 while the array is unset.
 */
using UnityEngine;

public class MissionLevels {

	public int[] levelValues;

	public int[] GetValues()
	{
		return levelValues;
	}

	public int GetLevelValue(int index)
	{
		if (levelValues != null) {
			return levelValues[index];
				}
		else
						return -1;
	}

}
