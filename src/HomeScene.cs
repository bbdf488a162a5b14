/*
 * Lets the player buy four luxury items that each raise the shared celebrity level, and offers
 * retirement, which stops earnings on this screen. Start restores earlier purchases from static
 * flags, disabling their buttons and showing their images. Each successful purchase deducts money,
 * updates the label and saves at once through DataPersistence. celebStatus sets how many
 * candidates AuditionScene generates, 10 per level.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class HomeScene : MonoBehaviour
{
    /// <summary>
    /// Starts at 1 and only goes up here; buying all four items gives 1+1+2+3+4 = 11, so auditions
    /// would list 110 candidates.
    /// </summary>
    public static int celebStatus = 1;
    public Button swimmingPoolButton, carButton, helicopterButton, jetPlaneButton;

    /// <summary>
    /// Static so purchases survive scene loads; DataPersistence saves and restores these flags.
    /// </summary>
    public static bool swimmingPoolBought, carBought, helicopterBought, jetPlaneBought;

    public Text celebStatusText;
    public GameObject notEnoughMoneyText;

    public Text moneyText;

    public GameObject privateJetImage, helicopterImage, swimmingPoolImage, carImage;

    public AudioSource audioSource;
    public AudioClip jingle;
    public AudioClip error;
    DataPersistence dataPersistence;

    public GameObject retirePanel, r1, r2;
    /// <summary>
    /// An instance field, so earnings resume whenever the scene is loaded again after retiring.
    /// </summary>
    bool earnMoney = true;
    public Text retireText;

    /// <summary>
    /// Buttons and images reset with each scene load, so the bought state is rebuilt from the
    /// static flags.
    /// </summary>
    private void Start()
    {
        if (swimmingPoolBought == true)
        {
            swimmingPoolButton.interactable = false;
            swimmingPoolImage.SetActive(true);
        } 
        if (carBought == true)
        {
            carButton.interactable = false;
            carImage.SetActive(true);
        }
        if (helicopterBought == true)
        {
            helicopterButton.interactable = false;
            helicopterImage.SetActive(true);
        }
        if (jetPlaneBought == true)
        {
            jetPlaneButton.interactable = false;
            privateJetImage.SetActive(true);
        }
        celebStatusText.text = "Current Celeb Status Level: " + celebStatus;
        // The buy methods need this to save, and the lookup assumes the tagged persistent object
        // already exists.
        dataPersistence = GameObject.FindGameObjectWithTag("DataPersistence").GetComponent<DataPersistence>();
    }

    private void FixedUpdate()
    {
        if(earnMoney == true)
        {
            MarketingScene.GenerateEarnings();
            moneyText.text = "Money: $" + MainScene.money.ToString("n2");
        }
    }

    public void TravellingButton()
    {
        SceneManager.LoadScene("TravellingScene");
    }

    public void STWButton()
    {
        SceneManager.LoadScene("SavingTheWorldScene");
    }

    public void RetireButton()
    {
        retirePanel.SetActive(true);
    }

    /// <summary>
    /// Swaps the panel from the question (r1) to the spending choice (r2) and stops FixedUpdate's
    /// earnings, so the quoted amount stays fixed while the player decides.
    /// </summary>
    public void RetireYesButton()
    {
        r1.SetActive(false);
        r2.SetActive(true);
        earnMoney = false;
        retireText.text = "You have $" + MainScene.money.ToString("n2") + " at the day of retirement. What do you want to spend the money on?";
    }

    public void RetireNoButton()
    {
        retirePanel.SetActive(false);
    }

    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            BackButton();
        }
    }
    public void BackButton()
    {
        SceneManager.LoadScene("MainScene");
    }

    /// <summary>
    /// Prices and celebrity gains are: pool 10,000 for +1, car 100,000 for +2, helicopter 250,000
    /// for +3, jet 1,000,000 for +4. Each disabled button prevents a second purchase in this visit,
    /// and Start keeps it disabled on later visits.
    /// </summary>
    public void BuySwimmingPoolButton()
    {
        if (MainScene.money >= 10000f)
        {
            swimmingPoolButton.interactable = false;
            swimmingPoolBought = true;
            celebStatus++;
            celebStatusText.text = "Current Celeb Status Level: " + celebStatus;
            MainScene.money -= 10000f;
            swimmingPoolImage.SetActive(true);
            PlayAudio(jingle);
            // Saving right after the purchase keeps the flag, the status and the reduced money
            // together in the file.
            dataPersistence.SaveGame();
        }
        else
        {
            notEnoughMoneyText.SetActive(true);
            PlayAudio(error);
        }
    }
    /// <summary>
    /// Shared by every purchase for both the success and the failure sound; it replaces whatever
    /// clip the source held.
    /// </summary>
    void PlayAudio(AudioClip clip)
    {
        audioSource.clip = clip;
        audioSource.Play();
    }
    public void BuyCarButton()
    {
        if (MainScene.money >= 100000f)
        {
            carButton.interactable = false;
            carBought = true;
            celebStatus += 2;
            celebStatusText.text = "Current Celeb Status Level: " + celebStatus;
            MainScene.money -= 100000f;
            carImage.SetActive(true);
            PlayAudio(jingle);
            dataPersistence.SaveGame();
        }
        else
        {
            notEnoughMoneyText.SetActive(true);
            PlayAudio(error);
        }
    }

    public void BuyHelicopterButton()
    {
        if (MainScene.money >= 250000f)
        {
            helicopterButton.interactable = false;
            helicopterBought = true;
            celebStatus+=3;
            celebStatusText.text = "Current Celeb Status Level: " + celebStatus;
            MainScene.money -= 250000f;
            helicopterImage.SetActive(true);
            PlayAudio(jingle);
            dataPersistence.SaveGame();
        } else
        {
            notEnoughMoneyText.SetActive(true);
            PlayAudio(error);
        }
    }

    public void BuyJetPlaneButton()
    {
        if (MainScene.money >= 1000000f)
        {
            jetPlaneButton.interactable = false;
            jetPlaneBought = true;
            celebStatus+=4;
            celebStatusText.text = "Current Celeb Status Level: " + celebStatus;
            MainScene.money -= 1000000f;
            privateJetImage.SetActive(true);
            PlayAudio(jingle);
            dataPersistence.SaveGame();
        }
        else
        {
            notEnoughMoneyText.SetActive(true);
            PlayAudio(error);
        }
    }
}
