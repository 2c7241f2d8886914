/*
 * Contract that receives integer point increases and decreases by a value.
 */
using UnityEngine;

public interface PointsLogicDelegate
{
	void DecreasePoints(int value);

	void IncreasePoints(int value);
}
