/*
 * Hides the warning object it sits on when DisableMe is called.
 */
using UnityEngine;

public class NotEnoughMoneyText : MonoBehaviour
{
	public void DisableMe()
	{
		gameObject.SetActive(false);
	}
}
