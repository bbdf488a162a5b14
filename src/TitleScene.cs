using UnityEngine;
using UnityEngine.SceneManagement;

public class TitleScene : MonoBehaviour
{
	// the following button is onclick
	public void ContinueButton()
	{
		SceneManager.LoadScene("MainScene");
	}
	// the following button is onclick
	public void NewGameButton()
	{
		SceneManager.LoadScene("CCScene");
	}
	// the following button is onclick
	public void OptionsButton()
	{
		SceneManager.LoadScene("OptionsScene");
	}
	// the following button is onclick
	public void StoreButton()
	{
		SceneManager.LoadScene("StoreScene");
	}
}
