/*
 * Collects the player's name and company name through the touch-screen keyboard, then stores them
 * in static fields, saves and opens the main scene. WriteNewName or WriteNewCompanyName picks the
 * target label and raises openKeyboard. Update then calls KeyboardFunction every frame until the
 * keyboard reports done.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class CCScene : MonoBehaviour
{
    bool openKeyboard;
    bool isKeyboardOpen;
    TouchScreenKeyboard keyboard;
    public Text yourNameText, yourCompanyNameText;
    /// <summary>
    /// True when the typed text goes to the name label, false when it goes to the company label.
    /// </summary>
    bool youOrCompany;
    string tempString = string.Empty;
    public static string yourCompanyName, yourName;
    DataPersistence dataPersistence;
    private void Start()
    {
        // Relies on the persistent DataPersistence object, found by tag, already existing when
        // this scene starts.
        dataPersistence = GameObject.FindGameObjectWithTag("DataPersistence").GetComponent<DataPersistence>();
    }
    public void BackButton()
    {
        SceneManager.LoadScene("TitleScene");
    }

    public void NextButton()
    {
        // The static names take whatever the labels show, whether or not the player typed
        // anything.
        yourName = yourNameText.text;
        yourCompanyName = yourCompanyNameText.text;

        dataPersistence.SaveGame();
        SceneManager.LoadScene("MainScene");
    }
    public void WriteNewName()
    {
        youOrCompany = true;
        openKeyboard = true;
    }

    public void WriteNewCompanyName()
    {
        youOrCompany = false;
        openKeyboard = true;
    }

    private void Update()
    {
        if (openKeyboard)
        {
            KeyboardFunction();
        }
    }

    void KeyboardFunction()
    {
        // The keyboard opens once per request and later frames only poll it; tempString is only
        // ever empty, so it starts blank.
        if (!isKeyboardOpen)
        {
            keyboard = TouchScreenKeyboard.Open(tempString, TouchScreenKeyboardType.Default, false, false, false, false, "Default Keyboard");
            isKeyboardOpen = true;
        }
        if (keyboard.done == true)
        {
            if (youOrCompany)
            {
                yourNameText.text = keyboard.text;
            } else
            {
                yourCompanyNameText.text = keyboard.text;
            }
            tempString = string.Empty;
            isKeyboardOpen = false;
            openKeyboard = false;
        }
    }
}
