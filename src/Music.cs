/*
 * Keeps one music object alive across scene loads and destroys later duplicates.
 */
using UnityEngine;

public class Music :MonoBehaviour 
{
	public static Music instance = null;
	void Start () 
	{
		if (instance == null) { instance = this; }
		else if(instance != this) { Destroy(gameObject); }
		DontDestroyOnLoad(gameObject);
	}
}
