using UnityEngine;

/// <summary>
/// Static, so every value here outlives scene loads.
/// </summary>
public class WorkScene : MonoBehaviour
{
	public static float currentBurgerXP, currentWasteXP, currentToiletXP;
	public static float burgerXPGoal = 10, wasteXPGoal = 10, toiletXPGoal = 10;
	public static int burgerLevel = 1, wasteLevel = 1, toiletLevel = 1;
	public static float burgerSpeed = 1, wasteSpeed = 1, toiletSpeed = 1;
	public static float toiletPitch = 1, wastePitch = 1, burgerPitch = 1;
}
