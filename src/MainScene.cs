/*
 * Hub screen whose buttons each load another scene. It also owns the shared money balance, a
 * static float starting at 20,000 that the other scenes read and change and that DataPersistence
 * saves and restores. Earnings are generated on every physics step here, as on the audition and
 * home screens, and Escape returns to the title.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MainScene : MonoBehaviour
{

    public static float money = 20000f;

    public Text moneyText;

    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            MainMenuButton();
        }
    }

    public void MakeAMovieButton()
    {
        SceneManager.LoadScene("MakeMovieScene");
    }

    public void YourMoviesButton()
    {
        SceneManager.LoadScene("YourMoviesScene");
    }

    public void ActingSchoolButton()
    {
        SceneManager.LoadScene("ActingSchoolScene");
    }

    public void StudioButton()
    {
        SceneManager.LoadScene("StudioScene");
    }

    public void HomeButton()
    {
        SceneManager.LoadScene("HomeScene");
    }

    public void WorkButton()
    {
        SceneManager.LoadScene("WorkScene");
    }

    public void MainMenuButton()
    {
        SceneManager.LoadScene("TitleScene");
    }

    private void Start()
    {
        moneyText.text = "Money: $" + money.ToString("n2");
    }

    /// <summary>
    /// GenerateEarnings runs once per physics step, so income follows the fixed timestep rather
    /// than the frame rate.
    /// </summary>
    private void FixedUpdate()
    {
        MarketingScene.GenerateEarnings();
        moneyText.text = "Money: $" + money.ToString("n2");
    }
}
