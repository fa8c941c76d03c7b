/*
 * Drives the level-select screen from two PlayerPrefs ints: openlevel is the highest unlocked
 * level, and key is the chosen level. Start sets both to 1 on first run and enables the Animator
 * on the chosen level's child. It then gives each child of container its level icon, or a lock
 * sprite with its first child hidden. setLevel and setupLevel store a level and load a scene only
 * if that level is unlocked. UpdateLevel raises openlevel and pays 100 money when a higher level
 * is reached.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class levelmanager: MonoBehaviour
{
    public int level = 1;
    public Sprite[] levelIcons;
    public GameObject container;
    public Sprite[] lockImage;

    public static levelmanager instance;

    void Update()
    {
        // Escape returns to Menu; GetKey stays true on every frame the key is held.
        if (Input.GetKey(KeyCode.Escape))
        {
            SceneManager.LoadScene("Menu");
        }
    }
    // Use this for initialization
    void Start()
    {
        // Restores normal speed, since a scene reached with timeScale 0 would otherwise stay
        // frozen.
        Time.timeScale = 1;
        Screen.orientation = ScreenOrientation.LandscapeLeft;
        if (!PlayerPrefs.HasKey("openlevel"))
        {
            PlayerPrefs.SetInt("openlevel", 1);
            PlayerPrefs.SetInt("key", 1);
            print("doesnt have key");
        }
        level = PlayerPrefs.GetInt("key");
        print(PlayerPrefs.GetInt("key"));
        print(PlayerPrefs.GetInt(""));

        // The stored "key" is 1-based, so the selected level is child key - 1.
        if (container.transform.GetChild(level - 1).GetComponent<Animator>())
        {
            container.transform.GetChild(level - 1).GetComponent<Animator>().enabled = true;
        }

        for (int i = 0; i < container.transform.childCount; i++)
        {
            // Child i is level i+1, so with openlevel 3, children 0..2 get icons and the rest get
            // lock sprites.
            if (i < PlayerPrefs.GetInt("openlevel") && i < levelIcons.Length)
            {
                container.transform.GetChild(i).GetComponent<Image>().sprite = levelIcons[i];
            }
            if (i >= PlayerPrefs.GetInt("openlevel"))
            {
                // lockImage is indexed by child, so it needs an entry for every child index from
                // openlevel up.
                container.transform.GetChild(i).GetComponent<Image>().sprite = lockImage[i];
                container.transform.GetChild(i).GetChild(0).gameObject.SetActive(false);
            }
        }
        PlayerPrefs.GetInt("openlevel");
    }


    public static void setLevel(int selectedLevel)
    {
        // Levels above openlevel are ignored. key is written before the load, so GetLevel returns
        // it in the next scene.
        if (selectedLevel <= PlayerPrefs.GetInt("openlevel"))
        {
            PlayerPrefs.SetInt("key", selectedLevel);
            SceneManager.LoadScene("characterselection");
        }
    }

    public void setupLevel(int selectedLevel)
    {
        if (selectedLevel <= PlayerPrefs.GetInt("openlevel"))
        {
            PlayerPrefs.SetInt("key", selectedLevel);
            SceneManager.LoadScene("Loading");
        }
    }

    public static void UpdateLevel(int levelNo)
    {
        // Only a new highest level pays out, so replaying a level adds no money. This needs
        // playertexturechange.instance to exist.
        if (levelNo > PlayerPrefs.GetInt("openlevel"))
        {
            playertexturechange.instance.moneyAmount += 100;
            PlayerPrefs.SetInt("MoneyAmount", playertexturechange.instance.moneyAmount);

            PlayerPrefs.SetInt("openlevel", levelNo);
            print(levelNo);
        }
    }
    public static int GetLevel()
    {
        return PlayerPrefs.GetInt("key");
    }
}
