/*
 * Drives the level-select screen. Start rewrites progress keys and shows lock icons by the stored
 * "khoaman" value. The HienMan methods show exactly one of three pages, the LoadLv methods open a
 * level scene, and Escape returns to Menu.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class Choose : MonoBehaviour
{
    public GameObject Lock1;
    public GameObject Lock2;
    public GameObject Lock3;
    public GameObject Lock4;
    public GameObject Man1;
    public GameObject Man2;
    public GameObject Man3;
    // Start is called before the first frame update
    void Start()
    {
        // These writes run on every load, so "khoaman" is 2, "diemlv1" 0 and "mang" 3 when the
        // checks below read them.
        PlayerPrefs.SetFloat("khoaman", 2);
        PlayerPrefs.Save();

        PlayerPrefs.SetFloat("diemlv1", 0);
        PlayerPrefs.Save();

        PlayerPrefs.SetFloat("mang", 3);
        PlayerPrefs.Save();


        // The write above means the key already exists here, so this branch does not run.
        if (!PlayerPrefs.HasKey("khoaman"))
        {
            PlayerPrefs.SetFloat("khoaman", 0);
            PlayerPrefs.Save();
        }

        // Value 0 shows Lock2 and Lock4, 1 shows Lock1 and Lock4, and 2 or more shows Lock1 and
        // Lock3. With the value set to 2 above, that last case is the one taken.
        if (PlayerPrefs.GetFloat("khoaman") == 0f)
        {
            Lock1.SetActive(false);
            Lock2.SetActive(true);
            Lock3.SetActive(false);
            Lock4.SetActive(true);
        }
        if (PlayerPrefs.GetFloat("khoaman") == 1f)
        {
            Lock1.SetActive(true);
            Lock2.SetActive(false);
            Lock3.SetActive(false);
            Lock4.SetActive(true);
        }
        if (PlayerPrefs.GetFloat("khoaman") >= 2f)
        {
            Lock1.SetActive(true);
            Lock2.SetActive(false);
            Lock3.SetActive(true);
            Lock4.SetActive(false);
        }
        Time.timeScale = 1;
        // Opens on page one; Man3 keeps whatever state the scene gave it.
        Man1.SetActive(true);
        Man2.SetActive(false);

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

    public void HienMan1()
    {
        Man1.SetActive(true);
        Man2.SetActive(false);
        Man3.SetActive(false);
    }
    public void HienMan2()
    {
        Man1.SetActive(false);
        Man2.SetActive(true);
        Man3.SetActive(false);
    }
    public void HienMan3()
    {
        Man1.SetActive(false);
        Man2.SetActive(false);
        Man3.SetActive(true);
    }
    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            SceneManager.LoadScene("Menu");
        }
    }
    public void LoadLv1()
    {
        SceneManager.LoadScene("Lv1");
    }
    public void LoadLv2()
    {
        SceneManager.LoadScene("Lv2");
    }
    public void LoadLv3()
    {
        SceneManager.LoadScene("Lv3");
    }
}
