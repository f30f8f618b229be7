/*
 * Runs the main menu. It chooses between the garage and main panels from the static GARAGEOPEN
 * flag and handles the quit, rate and link buttons. It also uses the OnceRate key so the rate
 * panel keeps appearing until the player chooses to rate.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MenuManager : MonoBehaviour
{
    public GameObject escape, rateUsPanel, setting;
    public static bool NEXTPANEL = false;
    public static bool GARAGEOPEN;
    public GameObject garagePanel, mainPanel, mainCamera, cameraPos, garage, garagePos;
    private void Awake()
    {
        // OnceRate 1 means the player has not rated yet; the key is created only on first run, so
        // a later 0 is kept.
        if (!PlayerPrefs.HasKey("OnceRate"))
        {
            PlayerPrefs.SetInt("OnceRate", 1);
        }
    }
    void Start()
    {
        // Resets the time scale to normal whenever the menu scene starts.
        Time.timeScale = 1;

        if (GARAGEOPEN == true)
        {
            
            mainCamera.GetComponent<CameraMove>().enabled = true;
            garagePanel.SetActive(true);
            mainPanel.SetActive(false);
        }
        else
        {
            mainCamera.GetComponent<CameraMove>().enabled = false;
            garagePanel.SetActive(false);
            mainPanel.SetActive(true);
        }
            
    }

    // Update is called once per frame
    void Update()
    {
        // GetKey is true on every frame the key is held, so the panels are reset on each of those
        // frames.
        if (Input.GetKey(KeyCode.Escape))
        {
            escape.gameObject.SetActive(true);
            setting.gameObject.SetActive(false);
        }
    }
    public void yes()
    {
        PlayerPrefs.Save();
        Application.Quit();
    }
    public void OtherGamesLink(string openLink)
    {
        Application.OpenURL(openLink);
    }
    public void Rateus()
    {
        PlayerPrefs.SetInt("OnceRate", 0);
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.hillclimbtruck");
    }
    public void RatePanelCheck()
    {
        if (PlayerPrefs.GetInt("OnceRate") == 1)
        {

            escape.SetActive(false);
            rateUsPanel.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("OnceRate") == 0)
        {
            escape.SetActive(true);
            rateUsPanel.SetActive(false);
        }
    }
    public void No()
    {

        // Unmutes every AudioSource in the scene only when both stored settings are the string
        // True; otherwise nothing changes.
        if (PlayerPrefs.GetString("SoundOn") == "True" && PlayerPrefs.GetString("MusicOn") == "True")
        {
            var audioSources = Object.FindObjectsOfType<AudioSource>();
            foreach (var audioSource in audioSources)
            {
                audioSource.mute = false;

            }

        }
    }
    /// <summary>
    /// Snaps the camera and the garage model onto the positions and rotations of their anchor
    /// objects.
    /// </summary>
    public void CameraPosition()
    {
        mainCamera.transform.position = cameraPos.transform.position;
        mainCamera.transform.rotation = cameraPos.transform.rotation;

        garage.transform.position = garagePos.transform.position;
        garage.transform.rotation = garagePos.transform.rotation;
    }
}
