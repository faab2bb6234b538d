/*
 * Checks the start menu and the level picker by calling their button and update methods directly,
 * then reading saved values, active flags, audio and console output. Saved values are set before
 * Load so the scene's start-up sees them. The preferences file is reopened before the values the
 * scene wrote are compared.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
    /// <summary>
    /// Looked up on every access, so it always refers to the Canvas of the scene loaded last.
    /// </summary>
    private static CanvasStart Menu => Find("Canvas").GetComponent<CanvasStart>();

    [Fact]
    public void MenuStartResetsRunValuesAndHidesThePanel()
    {
        PlayerPrefs.SetFloat("kiemtralonnho", 1);
        PlayerPrefs.SetFloat("kiemtrabandan", 1);
        Time.timeScale = 0;
        Load("Menu");
        PlayerPrefs.Open(prefs);
        // Start-up sets mang to 3, clears both flags that were 1, and puts the time scale back
        // from 0 to 1.
        Assert.Equal(new[] { 3f, 0f, 0f }, new[] { PlayerPrefs.GetFloat("mang"), PlayerPrefs.GetFloat("kiemtralonnho"), PlayerPrefs.GetFloat("kiemtrabandan") });
        Assert.Equal(1, Time.timeScale);
        Assert.Equal("Maybay", Menu.anim.trigger);
        Assert.False(Menu.Pannelicon.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetFloat("sfx"));
        // With nothing saved, both sound values start at 1; the next test shows that saved values,
        // even 0, are kept.
        Assert.Equal(1, PlayerPrefs.GetFloat("mfx"));
    }

    [Fact]
    public void SavedSoundValuesAreKeptAtStart()
    {
        PlayerPrefs.SetFloat("sfx", 0.2f);
        PlayerPrefs.SetFloat("mfx", 0);
        Load("Menu");
        Assert.Equal(0.2f, PlayerPrefs.GetFloat("sfx"));
        Assert.Equal(0, PlayerPrefs.GetFloat("mfx"));
    }

    [Fact]
    public void PlayLoadsTheLevelPickerWithTheButtonSound()
    {
        Load("Menu");
        AudioSource button = Menu.button;
        Menu.Play();
        Assert.True(button.isPlaying);
        Assert.NotNull(Find("Choose"));
    }

    [Fact]
    public void StartGameLoadsOnlyOnAClickWhileThePanelIsClosed()
    {
        Load("Menu");
        // With no mouse button down, this call must not load anything.
        Menu.StartGame();
        Input.buttonsDown.Add(0);
        Menu.Music();
        Menu.StartGame();
        Assert.NotNull(Find("Canvas"));
        // Tick closes the sound panel, so the same held click now loads the picker.
        Menu.Tick();
        Menu.StartGame();
        Assert.NotNull(Find("Choose"));
    }

    [Fact]
    public void QuizGameAndEscapeQuit()
    {
        Load("Menu");
        Menu.QuizGame();
        Assert.True(Menu.button.isPlaying && Application.quit);
        Application.quit = false;
        // Quit is cleared here so the frame without Escape and the frame with it can be told
        // apart.
        Run(1);
        Assert.False(Application.quit);
        Input.keysDown.Add(KeyCode.Escape);
        Run(1);
        Assert.True(Application.quit);
    }

    [Fact]
    public void SoundPanelShowsSavedValuesAndSavesSliderChanges()
    {
        PlayerPrefs.SetFloat("mfx", 0.4f);
        Load("Menu");
        Menu.Music();
        Assert.False(Menu.mot.activeSelf || Menu.hai.activeSelf || Menu.ba.activeSelf || Menu.Musicicon.activeSelf);
        Assert.True(Menu.Pannelicon.activeSelf);
        Assert.Equal(0.4f, Menu.MFX.value);
        Assert.Equal(1, Menu.SFX.value);
        Menu.SFX.value = 0.3f;
        // Each setter saves its slider's value, and the reload below checks that the values
        // persist.
        Menu.SetdataSFX(Menu.SFX);
        Menu.MFX.value = 0.6f;
        Menu.SetdataMFX(Menu.MFX);
        Menu.Tick();
        Assert.True(Menu.mot.activeSelf && Menu.hai.activeSelf && Menu.ba.activeSelf && Menu.Musicicon.activeSelf);
        Assert.False(Menu.Pannelicon.activeSelf);
        PlayerPrefs.Open(prefs);
        Load("Menu");
        Assert.Equal(0.3f, PlayerPrefs.GetFloat("sfx"));
        Assert.Equal(0.6f, PlayerPrefs.GetFloat("mfx"));
    }

    [Fact]
    public void OpenRateCallsTheActivityOnAndroidOnly()
    {
        Load("Menu");
        // On the Linux player that every test starts with, nothing is written; on Android the
        // activity call appears.
        Assert.Equal("", Output(Menu.OpenRate));
        Application.platform = RuntimePlatform.Android;
        Assert.Contains("currentActivity.OpenRate", Output(Menu.OpenRate));
    }

    [Fact]
    public void LevelPickerSetsLocksPagesAndLoadsLevels()
    {
        PlayerPrefs.SetFloat("diemlv1", 5);
        Time.timeScale = 0;
        Load("Choose");
        Choose choose = Find("Choose").GetComponent<Choose>();
        PlayerPrefs.Open(prefs);
        // The picker resets diemlv1 from 5 to 0 and sets khoaman to 2, mang to 3 and both sound
        // values to 1.
        Assert.Equal(new[] { 2f, 0f, 3f, 1f, 1f }, new[] { PlayerPrefs.GetFloat("khoaman"), PlayerPrefs.GetFloat("diemlv1"), PlayerPrefs.GetFloat("mang"), PlayerPrefs.GetFloat("sfx"), PlayerPrefs.GetFloat("mfx") });
        Assert.Equal(new[] { true, false, true, false }, new[] { choose.Lock1.activeSelf, choose.Lock2.activeSelf, choose.Lock3.activeSelf, choose.Lock4.activeSelf });
        Assert.Equal(1, Time.timeScale);
        Assert.True(choose.Man1.activeSelf && !choose.Man2.activeSelf);
        choose.HienMan2();
        Assert.Equal(new[] { false, true, false }, new[] { choose.Man1.activeSelf, choose.Man2.activeSelf, choose.Man3.activeSelf });
        choose.HienMan3();
        Assert.Equal(new[] { false, false, true }, new[] { choose.Man1.activeSelf, choose.Man2.activeSelf, choose.Man3.activeSelf });
        choose.HienMan1();
        Assert.Equal(new[] { true, false, false }, new[] { choose.Man1.activeSelf, choose.Man2.activeSelf, choose.Man3.activeSelf });
        // Each level button writes its scene name, and the picker is reloaded and found again
        // before the next button.
        Assert.Equal("scene Lv1", Output(choose.LoadLv1).Trim());
        Load("Choose");
        Assert.Equal("scene Lv2", Output(Find("Choose").GetComponent<Choose>().LoadLv2).Trim());
        Load("Choose");
        Assert.Equal("scene Lv3", Output(Find("Choose").GetComponent<Choose>().LoadLv3).Trim());
        Load("Choose");
        Input.keysDown.Add(KeyCode.Escape);
        // Escape on the picker leads back to the menu.
        Assert.Equal("scene Menu", Output(() => Run(1)).Trim());
    }
}
