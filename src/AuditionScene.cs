/*
 * Runs the casting screen for a new movie: it generates a batch of random candidates, shows one at
 * a time as a portrait built from sprite and color layers, and lets the player page through them
 * and hire. The batch size scales with the shared celebrity level, and acting skills and
 * popularity scale with the acting school and studio levels. Hiring moves the candidate into the
 * static actors list and takes the salary from the shared money. Once MakeMovieScene.actorsInt
 * roles are filled, the scene moves on to marketing. Leaving through the menu empties actors and
 * refunds the salaries paid during this visit.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class AuditionScene : MonoBehaviour
{

    /// <summary>
    /// The current batch, rebuilt by NewCandidates and indexed by candidateInt for both display and
    /// hiring.
    /// </summary>
    List<Candidate> candidates = new List<Candidate>();

    List<string> maleFirstNames = new List<string>
    {
        "Michael", "Jacob", "Alex", "Tyler", "Andrew", "Ryan", "John", "Matthew", "Daniel", "Austin", "Nick", "David",
        "Chris", "Brandon", "Nathan", "Ethan", "Anthony", "Justin", "Jake", "Jordan", "Joshua", "Dylan", "Kyle", "Jack",
        "James", "Kevin", "Ben", "Christian", "Noah", "Zach"
    };

    List<string> femaleFirstNames = new List<string>
    {
        "Emma", "Olivia", "Sophia", "Isabella", "Ava", "Mia", "Emily", "Abigail", "Madison", "Charlotte", "Harper",
        "Sofia", "Avery", "Elizabeth", "Amelia", "Evelyn", "Ella", "Chloe", "Victoria", "Aubrey", "Grace", "Zoey",
        "Natalie", "Addison", "Lillian", "Brooklyn", "Lily", "Hannah", "Layla", "Scarlett"
    };

    List<string> lastNames = new List<string>
    {
        "Smith", "Johnson", "Williams", "Brown", "Jones", "Miller", "David", "Garcia", "Rodriguez", "Wilson",
        "Martinez", "Anderson", "Taylor", "Thomas", "Hernandez", "Moore", "Martin", "Jackson", "Thompson", "White",
        "Lopez", "Lee", "Gonzalez", "Harris", "Clark", "Lewis", "Robinson", "Walker", "Perez", "Hall"
    };

    /// <summary>
    /// Index of the shown candidate; NewCandidates also uses it as the counter that decides gender,
    /// then sets it back to 0.
    /// </summary>
    int candidateInt;

    public Text actingSkillsText, popularityText, personalityText, salaryText, nameText, moneyText, titleText;

    /// <summary>
    /// Number used in the next supporting role title; it starts at 1 and goes up each time a
    /// supporting audition opens.
    /// </summary>
    int roleInt = 1;

    /// <summary>
    /// Sum of the salaries paid in this scene instance, which MenuButton adds back to money.
    /// </summary>
    float candidateCosts;

    public GameObject notEnoughMoneyText;

    /// <summary>
    /// Size of the current batch, set from celebStatus; the paging buttons wrap within 0 to
    /// numCan-1.
    /// </summary>
    int numCan;

    List<string> pirateFirstNames = new List<string>
    {
        "Swashbuckler", "Shipmate", "Captain", "Rapscallion", "Mad", "Creeper", "Mean", "Grubby", "Fancy Pants", "Money Buckets",
        "Peg Leg", "Billy Goat", "Surly", "Periwinkle", "Stinky", "Matey", "Royal", "Rascal", "Plunderin\'", "Fish Face", "Jolly",
        "Two Toe", "Sea", "Spike", "Peg Leg", "Booty"
    };

    List<string> pirateLastNames = new List<string>
    {
        "Big Lips", "Kidd", "Stinkalot", "Fishmonger", "O\'Greedy", "O\'Patches", "Landlubber","d\'Plank", "Cannon Shooter", "Dirty Locks", "Shady Cooper",
        "Stinky Breath", "Tuna Toes", "Hook Hand", "Freebooter", "Shipwreck", "McStubby", "Sparrow", "Wobbly Peg", "McMonkey",
        "Puffy Pants", "McWinky", "Lobster Legs", "Three-Eyes", "O\'Jelly"
    };

    public GameObject pirateEye;

    /// <summary>
    /// Plain data holder for one generated candidate; its int fields index into the scene's sprite
    /// arrays and MakeMovieScene.genresList, and hired instances end up in actors.
    /// </summary>
    public class Candidate
    {

        public Color faceColor;
        public int glassesInt;
        public Color glassesColor;
        public Color glassesGlassColor;
        public int haircutInt;
        public Color haircutColor;
        public int mouthInt;
        public string firstName;
        public string lastName;
        public bool male;
        public float actingSkills, popularity, salary;
        public int personalityInt;
        public bool pirate;

        public Candidate(Color fColor, int gInt, Color gColor, Color ggColor, int hInt, Color hColor, int mInt,
            string fName, string lName, bool m, float aSkills, float pop, float sal, int perInt, bool p)
        {
            faceColor = fColor;
            glassesInt = gInt;
            glassesColor = gColor;
            glassesGlassColor = ggColor;
            haircutInt = hInt;
            haircutColor = hColor;
            mouthInt = mInt;
            firstName = fName;
            lastName = lName;
            male = m;
            actingSkills = aSkills;
            popularity = pop;
            salary = sal;
            personalityInt = perInt;
            pirate = p;
        }
    }

    public Image c1Face, c1FaceShadow;
    public Image c1Glasses, c1GlassesGlass;
    public Image c1Haircut, c1HaircutShadow;
    public Image c1Mouth;

    /// <summary>
    /// glasses and glassesShadows are read with the same index, as are haircuts and haircutShadows,
    /// so each shadow array needs at least as many entries as its partner. The first half of
    /// haircuts is used for male candidates and the second half for female ones.
    /// </summary>
    public Color[] skinColors;
    public Sprite[] glasses, glassesShadows, haircuts, haircutShadows, mouths;

    public AudioSource audioSource;
    public AudioClip dingClip, clickClip, errorClip;

    /// <summary>
    /// Static so the hired cast survives the load of MarketingScene; GiveRoleButton appends to it
    /// and MenuButton clears it.
    /// </summary>
    public static List<Candidate> actors = new List<Candidate>();

    /// <summary>
    /// Earnings keep accruing on every physics step while auditioning, so the money label is
    /// refreshed here as well.
    /// </summary>
    private void FixedUpdate()
    {
        MarketingScene.GenerateEarnings();
        moneyText.text = "Money: $" + MainScene.money.ToString("n2");
    }

    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            MenuButton();
        }
    }

    /// <summary>
    /// Builds numCan candidates, 10 per celebrity level, and then shows the first one. candidateInt
    /// counts up from 0 alongside i, which is why callers reset it beforehand.
    /// </summary>
    void NewCandidates()
    {
        candidates.Clear();

        numCan = 10 * HomeScene.celebStatus;

        for (int i = 0; i < numCan; i++)
        {
            string fName;
            bool male;
            int haircutInt;
            // Gender is chosen by position: with numCan 20, indices 0–9 are male and 10–19 female.
            if (candidateInt < numCan / 2)
            {
                // Pirate names need both the purchase flag and the on switch to be set.
                if (Purchaser.pirateActors == true && Purchaser.pirateActorsOn == true)
                {
                    fName = pirateFirstNames[Random.Range(0, pirateFirstNames.Count)];
                } else
                {
                    fName = maleFirstNames[Random.Range(0, maleFirstNames.Count)];
                }
                male = true;
                // The integer Random.Range excludes its upper bound, so with 8 haircuts males get
                // 0–3 and females 4–7.
                haircutInt = Random.Range(0, haircuts.Length / 2);
            } else
            {
                if (Purchaser.pirateActors == true && Purchaser.pirateActorsOn == true)
                {
                    fName = pirateFirstNames[Random.Range(0, pirateFirstNames.Count)];
                }
                else
                {
                    fName = femaleFirstNames[Random.Range(0, femaleFirstNames.Count)];
                }
                male = false;
                haircutInt = Random.Range(haircuts.Length/2, haircuts.Length);
            }

            string lName;
            if (Purchaser.pirateActors == true && Purchaser.pirateActorsOn == true)
            {
                lName = pirateLastNames[Random.Range(0, pirateLastNames.Count)];
            } else
            {
                lName = lastNames[Random.Range(0, lastNames.Count)];
            }

            int gInt;
            bool p = false;

            // In pirate mode every candidate gets glasses index 3 and is flagged as a pirate;
            // otherwise any glasses sprite may be picked.
            if (Purchaser.pirateActorsOn == true && Purchaser.pirateActors == true)
            {
                gInt = 3;
                p = true;
            } else
            {
                gInt = Random.Range(0, glasses.Length);
            }

            // Acting skill is 0–10 times (1 + actingSchoolInt), so school level 2 gives 0–30;
            // popularity scales the same way with studioInt. Salary falls between 1,000 and
            // 10,000, and personality is a genre index. The glass color also gets a random alpha,
            // so lenses range from clear to opaque.
            candidates.Add(new Candidate(skinColors[Random.Range(0, skinColors.Length)],
                gInt,
            new Color(Random.Range(0f, 1f), Random.Range(0f, 1f), Random.Range(0f, 1f)),
            new Color(Random.Range(0f, 1f), Random.Range(0f, 1f), Random.Range(0f, 1f), Random.Range(0f, 1f)),
            haircutInt,
            new Color(Random.Range(0f, 1f), Random.Range(0f, 1f), Random.Range(0f, 1f)),
            Random.Range(0, mouths.Length),
            fName,
            lName,
            male,
            Random.Range(0f, 10f)*(1+ActingSchoolScene.actingSchoolInt),
            Random.Range(0f, 10f) * (1 + StudioScene.studioInt),
            Random.Range(1000f, 10000f),
            Random.Range(0, MakeMovieScene.genresList.Count),
            p));

            candidateInt++;
        }

        // Reset so the new batch opens on its first candidate.
        candidateInt = 0;
        DisplayCandidate();
    }

    /// <summary>
    /// A fresh batch costs 500; with less money than that, the click does nothing.
    /// </summary>
    public void NewAudition()
    {
        if (MainScene.money >= 500f)
        {
            audioSource.clip = clickClip;
            audioSource.Play();

            MainScene.money -= 500f;
            moneyText.text = "Money: $" + MainScene.money.ToString("n2");
            candidateInt = 0;
            NewCandidates();
        }
    }

    void Start()
    {
        titleText.text = "Lead role audition";
        moneyText.text = "Money: $" + MainScene.money.ToString("n2");
        NewCandidates();
    }

    /// <summary>
    /// Hires the shown candidate if money covers the salary; otherwise it shows the warning and
    /// plays the error sound. The first hire is the lead, and supporting auditions follow while
    /// actorsInt is still above the hired count. With actorsInt 3 the order is lead, supporting 1,
    /// supporting 2, then MarketingScene.
    /// </summary>
    public void GiveRoleButton()
    {
        if (MainScene.money >= candidates[candidateInt].salary)
        {
            actors.Add(candidates[candidateInt]);
            candidateCosts += candidates[candidateInt].salary;
            MainScene.money -= candidates[candidateInt].salary;

            audioSource.clip = dingClip;
            audioSource.Play();

            if (MakeMovieScene.actorsInt > actors.Count)
            {
                titleText.text = "Supporting role " + roleInt + " audition";
                roleInt++;
                candidateInt = 0;
                NewCandidates();
                moneyText.text = "Money: $" + MainScene.money.ToString("n2");
            } else
            {
                SceneManager.LoadScene("MarketingScene");
            }
        } else
        {
            notEnoughMoneyText.SetActive(true);
            audioSource.clip = errorClip;
            audioSource.Play();
        }
    }

    /// <summary>
    /// Only salaries come back through candidateCosts; the 500 fees paid for new auditions stay
    /// spent.
    /// </summary>
    public void MenuButton()
    {
        actors.Clear();
        MainScene.money += candidateCosts;
        SceneManager.LoadScene("MainScene");
    }

    /// <summary>
    /// Draws candidates[candidateInt] onto the portrait layers and text labels, so callers must
    /// first set candidateInt to an index inside the current batch.
    /// </summary>
    void DisplayCandidate()
    {
        c1Face.color = candidates[candidateInt].faceColor;
        // The shadow is the face color minus 0.15 per channel, so a red of 0.8 becomes 0.65.
        c1FaceShadow.color = new Color(c1Face.color.r - 0.15f, c1Face.color.g - 0.15f, c1Face.color.b - 0.15f);
        c1Glasses.sprite = glasses[candidates[candidateInt].glassesInt];
        c1GlassesGlass.sprite = glassesShadows[candidates[candidateInt].glassesInt];
        c1Glasses.color = candidates[candidateInt].glassesColor;
        c1GlassesGlass.color = candidates[candidateInt].glassesGlassColor;
        if (Purchaser.pirateActors == true && Purchaser.pirateActorsOn == true)
        {
            pirateEye.SetActive(true);
        }
        c1Haircut.sprite = haircuts[candidates[candidateInt].haircutInt];
        c1Haircut.color = candidates[candidateInt].haircutColor;
        // Haircut index 2 has no shadow layer, so the shadow image is hidden rather than left
        // showing the previous sprite.
        if(candidates[candidateInt].haircutInt != 2)
        {
            c1HaircutShadow.enabled = true;
            c1HaircutShadow.sprite = haircutShadows[candidates[candidateInt].haircutInt];
            c1HaircutShadow.color = new Color(c1Haircut.color.r - 0.15f, c1Haircut.color.g - 0.15f, c1Haircut.color.b - 0.15f);
        } else
        {
            c1HaircutShadow.enabled = false;
        }
        c1Mouth.sprite = mouths[candidates[candidateInt].mouthInt];

        nameText.text = candidates[candidateInt].firstName + " " + candidates[candidateInt].lastName;
        // Stats are rounded to one decimal for display only; the stored floats keep full
        // precision.
        actingSkillsText.text = "Acting skills: " + System.Math.Round(candidates[candidateInt].actingSkills, 1);
        popularityText.text = "Popularity: " + System.Math.Round(candidates[candidateInt].popularity, 1);
        personalityText.text = "Personality: " + MakeMovieScene.genresList[candidates[candidateInt].personalityInt];
        salaryText.text = "Total salary: $" + candidates[candidateInt].salary.ToString("n2");
    }

    /// <summary>
    /// Paging wraps around: right from numCan-1 goes to 0, and left from 0 goes to numCan-1.
    /// </summary>
    public void RightButton()
    {
        if(candidateInt < numCan-1)
        {
            candidateInt++;
        } else
        {
            candidateInt = 0;
        }
        DisplayCandidate();
    }
    public void LeftButton()
    {
        if(candidateInt != 0)
        {
            candidateInt--;
        } else
        {
            candidateInt = numCan-1;
        }
        DisplayCandidate();
    }
}
