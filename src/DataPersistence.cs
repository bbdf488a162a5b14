/*
 * Keeps a single object alive across scene loads that saves and restores the game's static state
 * in a binary file under the persistent data path. On its first Awake in build scene 0, it loads
 * the file into the static fields of the scene classes. If no readable save exists, it disables
 * the continue button instead. SaveGame copies the same statics into a PlayerData and overwrites
 * the file, and other scenes call it after naming and after purchases. Load and save copy the same
 * field list, which is what lets a round trip restore everything.
 */
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class DataPersistence : MonoBehaviour
{
    /// <summary>
    /// The first instance wins, and a later copy, such as one in a scene loaded again, destroys its
    /// own game object.
    /// </summary>
    public static DataPersistence instance;
    /// <summary>
    /// Static, so the load happens only once per run even if scene 0 is entered again.
    /// </summary>
    public static bool firstScreen = true;
    Button continueButton;
    private void Awake()
    {
        if(instance == null)
        {
            instance = this;
        } else if (instance != this)
        {
            Destroy(gameObject);
        }

        DontDestroyOnLoad(gameObject);

        if(firstScreen == true)
        {
            // The continue button is found by tag, so loading runs only in the scene at build
            // index 0, where that tagged button exists.
            if(SceneManager.GetActiveScene().buildIndex == 0)
            {
                continueButton = GameObject.FindGameObjectWithTag("ContinueButton").GetComponent<Button>();
                LoadGame();
                firstScreen = false;
            }
        }
    }
    public void SaveGame()
    {
        BinaryFormatter bf = new BinaryFormatter();
        // File.Create truncates any existing file, so each save fully replaces the previous one.
        FileStream file = File.Create(Application.persistentDataPath + "/playerInfo.dat");

        PlayerData data = new PlayerData();

        data.actingSchoolInt = ActingSchoolScene.actingSchoolInt;

        data.yourCompanyName = CCScene.yourCompanyName;
        data.yourName = CCScene.yourName;
        data.swimmingPoolBought = HomeScene.swimmingPoolBought;
        data.carBought = HomeScene.carBought;
        data.jetPlaneBought = HomeScene.jetPlaneBought;
        data.helicopterBought = HomeScene.helicopterBought;

        data.celebStatus = HomeScene.celebStatus;

        data.money = MainScene.money;
        data.movies = MarketingScene.movies;
        data.pirateActors = Purchaser.pirateActors;
        data.moviePosters = Purchaser.moviePosters;

        data.currentBurgerXP = WorkScene.currentBurgerXP;
        data.currentWasteXP = WorkScene.currentWasteXP;
        data.currentToiletXP = WorkScene.currentToiletXP;

        data.burgerXPGoal = WorkScene.burgerXPGoal;
        data.wasteXPGoal = WorkScene.wasteXPGoal;
        data.toiletXPGoal = WorkScene.toiletXPGoal;

        data.burgerLevel = WorkScene.burgerLevel;
        data.wasteLevel = WorkScene.wasteLevel;
        data.toiletLevel = WorkScene.toiletLevel;

        data.burgerSpeed = WorkScene.burgerSpeed;
        data.wasteSpeed = WorkScene.wasteSpeed;
        data.toiletSpeed = WorkScene.toiletSpeed;

        data.toiletPitch = WorkScene.toiletPitch;
        data.wastePitch = WorkScene.wastePitch;
        data.burgerPitch = WorkScene.burgerPitch;

        data.studioInt = StudioScene.studioInt;

        bf.Serialize(file, data);
        file.Close();
    }

    void LoadGame()
    {
        if(File.Exists(Application.persistentDataPath + "/playerInfo.dat"))
        {
            BinaryFormatter bf = new BinaryFormatter();
            FileStream file = File.Open(Application.persistentDataPath + "/playerInfo.dat", FileMode.Open);
            // The finally block closes the stream on the success path and on the early return from
            // the catch.
            PlayerData data;
            // a save that can't be read is no save to continue
            try { data = (PlayerData)bf.Deserialize(file); }
            catch (SerializationException) { continueButton.interactable = false; return; }
            finally { file.Close(); }

            // Statics are overwritten only after deserialization succeeds, so an unreadable file
            // leaves their current values in place.
            ActingSchoolScene.actingSchoolInt = data.actingSchoolInt;

            CCScene.yourName = data.yourName;
            CCScene.yourCompanyName = data.yourCompanyName;
            HomeScene.swimmingPoolBought = data.swimmingPoolBought;
            HomeScene.carBought = data.carBought;
            HomeScene.jetPlaneBought = data.jetPlaneBought;
            HomeScene.helicopterBought = data.helicopterBought;
            HomeScene.celebStatus = data.celebStatus;
            MainScene.money = data.money;
            MarketingScene.movies = data.movies;
            Purchaser.pirateActors = data.pirateActors;
            Purchaser.moviePosters = data.moviePosters;

            WorkScene.currentBurgerXP = data.currentBurgerXP;
            WorkScene.currentWasteXP = data.currentWasteXP;
            WorkScene.currentToiletXP = data.currentToiletXP;

            WorkScene.burgerXPGoal = data.burgerXPGoal;
            WorkScene.wasteXPGoal = data.wasteXPGoal;
            WorkScene.toiletXPGoal = data.toiletXPGoal;

            WorkScene.burgerLevel = data.burgerLevel;
            WorkScene.wasteLevel = data.wasteLevel;
            WorkScene.toiletLevel = data.toiletLevel;

            WorkScene.burgerSpeed = data.burgerSpeed;
            WorkScene.wasteSpeed = data.wasteSpeed;
            WorkScene.toiletSpeed = data.toiletSpeed;

            WorkScene.toiletPitch = data.toiletPitch;
            WorkScene.wastePitch = data.wastePitch;
            WorkScene.burgerPitch = data.burgerPitch;

            StudioScene.studioInt = data.studioInt;
        } else
        {
            continueButton.interactable = false;
        }
    }
}

/// <summary>
/// Serializable snapshot of the saved statics; SaveGame assigns every field, so the initial values
/// below are replaced before anything is written.
/// </summary>
[System.Serializable]
class PlayerData
{
    public int celebStatus = 1;

    public int actingSchoolInt;
    public string yourName, yourCompanyName;
    public bool swimmingPoolBought, carBought, helicopterBought, jetPlaneBought;
    public float money;
    public List<MarketingScene.Movie3> movies;
    public bool pirateActors, moviePosters;
    public float currentBurgerXP, currentWasteXP, currentToiletXP;
    public float burgerXPGoal = 10,wasteXPGoal = 10, toiletXPGoal = 10;
    public int burgerLevel = 1, wasteLevel = 1, toiletLevel = 1;
    public float burgerSpeed = 1, wasteSpeed = 1, toiletSpeed = 1;
    public float toiletPitch = 1, wastePitch = 1, burgerPitch = 1;

    public int studioInt;
}
