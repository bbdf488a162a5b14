/*
 * Store screen navigation: the back button or Escape loads the title scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class StoreScene : MonoBehaviour
{
	private void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape)) { BackButton(); }
	}
	// the following button is onclick
	public void BackButton()
	{
		SceneManager.LoadScene("TitleScene");
	}
}
