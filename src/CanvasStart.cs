/*
 * Runs the start menu. Each load resets "mang" to 3 and two flags to 0, and restores normal time.
 * It writes the "sfx" and "mfx" volumes as 1 only when absent. Music hides the menu buttons and
 * opens the settings panel filled from the stored volumes. Tick reverses that, and
 * SetdataSFX/SetdataMFX persist slider changes.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class CanvasStart : MonoBehaviour
{
    public GameObject mot;
    public GameObject hai;
    public GameObject ba;
    public GameObject bon;
    public GameObject Musicicon;
    public GameObject Pannelicon;
    public Slider MFX;
    public Slider SFX;
    public AudioSource button;
    public Animator anim;

    /// <summary>
    /// Cleared while the settings panel is open so StartGame ignores clicks; Tick sets it back to
    /// true.
    /// </summary>
    private bool cothe = true;
    // Start is called before the first frame update
    void Start()
    {
        PlayerPrefs.SetFloat("mang",3);
        PlayerPrefs.Save();
        PlayerPrefs.SetFloat("kiemtralonnho", 0);
        PlayerPrefs.Save();
        PlayerPrefs.SetFloat("kiemtrabandan", 0);
        PlayerPrefs.Save();

        Time.timeScale = 1;
        anim.SetTrigger("Maybay");
        Pannelicon.SetActive(false);

        if (!PlayerPrefs.HasKey("sfx"))
        {
            PlayerPrefs.SetFloat("sfx", 1);
            PlayerPrefs.Save();
        }

        if (!PlayerPrefs.HasKey("mfx"))
        {
            PlayerPrefs.SetFloat("mfx", 1);
            PlayerPrefs.Save();
        }



    }
    public void StartGame()
    {

        if (cothe)
        {
            // Loads level select only when the left button went down in this same frame.
            if (Input.GetMouseButtonDown(0))
            {
                SceneManager.LoadScene("Choose");
            }
        }
    }
    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.Quit();
        }
    }
    public void Play()
    {
        button.Play();
        SceneManager.LoadScene("Choose");
    }

    public void QuizGame()
    {
        button.Play();
        Application.Quit();
    }

    public void Music()
    {
        cothe = false;
        mot.SetActive(false);
        hai.SetActive(false);
        ba.SetActive(false);
        Musicicon.SetActive(false);
        Pannelicon.SetActive(true);
        // Start has seeded both keys, so the sliders open at the last saved volume, or 1 on first
        // run.
        MFX.value = PlayerPrefs.GetFloat("mfx");
        SFX.value = PlayerPrefs.GetFloat("sfx");

    }

    public void Tick()
    {
        cothe = true;
        mot.SetActive(true);
        hai.SetActive(true);
        ba.SetActive(true);
        Musicicon.SetActive(true);
        Pannelicon.SetActive(false);
    }

    /// <summary>
    /// Writes whatever value the slider holds straight to "sfx" with an immediate save; no range
    /// check is made.
    /// </summary>
    public void SetdataSFX(Slider slider) 
    {
        PlayerPrefs.SetFloat("sfx", slider.value);
        PlayerPrefs.Save();
    }
    public void SetdataMFX(Slider slider)
    {
        PlayerPrefs.SetFloat("mfx", slider.value);
        PlayerPrefs.Save();
    }



    public void OpenRate()
    {
        // Does nothing off Android. There it fetches the current activity through UnityPlayer and
        // calls its Java method "OpenRate", which the activity must define. The using blocks
        // release both Java references.
        if (Application.platform == RuntimePlatform.Android)
        {
            using (AndroidJavaClass unityActivity = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                using (AndroidJavaObject currentActivity = unityActivity.GetStatic<AndroidJavaObject>("currentActivity"))
                {
                    currentActivity.Call("OpenRate");
                }

            }
        }
    }
}
