/*
 * Tests the settings screens: control scheme, vibration, sensitivity and difficulty, the
 * tutorial's control buttons, and muting. Each test wires the UI component with its buttons and
 * two marker sprites. It then calls the handlers the buttons would call and checks which sprite
 * each button shows. Finally it clears the PlayerStats fields and loads them, to prove the choice
 * was saved.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class SettingsTests : Scene
{
    readonly PlayerStats stats;

    /// <summary>
    /// One PlayerStats per test, created before any settings component.
    /// </summary>
    public SettingsTests() => stats = Stats();
    /// <summary>
    /// Tests compare these by reference with Assert.Same to tell a selected button from an
    /// unselected one.
    /// </summary>
    Sprite selected = new Sprite(), normal = new Sprite();

    static GameObject Button(string name) => Add<Image>(name).gameObject;

    /// <summary>
    /// Builds DifficultySettings with three buttons, texts to fade and a taunt object per locked
    /// level. Set the unlock flags before the first step.
    /// </summary>
    DifficultySettings Difficulty()
    {
        var difficulty = Add<DifficultySettings>("Difficulty");
        difficulty.EasyBtn = Button("Easy").AddComponent<Button>();
        difficulty.NormalBtn = Button("Normal").AddComponent<Button>();
        difficulty.HardBtn = Button("Hard").AddComponent<Button>();
        (difficulty.SelectedSprite, difficulty.NormalSprite) = (selected, normal);
        difficulty.midText = Add<Text>("MidText");
        difficulty.hardText = Add<Text>("HardText");
        difficulty.textColor = new Color(1, 1, 1, 1);
        difficulty.midTaunt = Make("MidTaunt");
        difficulty.hardTaunt = Make("HardTaunt");
        return difficulty;
    }

    [Fact]
    public void EachChoiceIsSavedAndShownSelected()
    {
        // Both levels are unlocked so that choosing hard is allowed.
        stats.NormalDifficultyUnlocked = stats.HardDifficultyUnlocked = true;
        var controls = Add<ChangeControls>("Controls");
        (controls.SelectedSPrite, controls.NormalSprite) = (selected, normal);
        (controls.AccelerometerBtn, controls.SwipeBtn, controls.VibrationOn, controls.VibrationOff) = (Button("Tilt"), Button("Swipe"), Button("VibOn"), Button("VibOff"));
        var sensitivity = Add<SensitivityController>("Sensitivity");
        sensitivity._MySlider = Add<Slider>("Slider");
        var difficulty = Difficulty();
        Host.Step();

        controls.ActivateAccelerometerControls();
        controls.TurnOnVibration();
        sensitivity._MySlider.value = 1.5f;
        difficulty.SetDifficultyToHard();
        // A step lets the slider value reach the stats before SaveChanges runs.
        Host.Step();
        controls.SaveChanges();

        Assert.Same(selected, controls.AccelerometerImage.sprite);
        Assert.Same(normal, controls.SwipeImage.sprite);
        Assert.Same(selected, controls.VibOnImage.sprite);
        Assert.Same(selected, difficulty.HardBtnImage.sprite);
        Assert.Same(normal, difficulty.EasyBtnImage.sprite);
        // Choosing hard selects the Admiral difficulty and saves it as 2.
        Assert.Equal(DifficultySettings.Difficulty.Admiral, DifficultySettings.SelectedDifficulty);
        (stats.SwipeEnabled, stats.Vibrate, stats.SensitivityMultiplier, stats.Difficulty) = (true, false, 0, 0);
        stats.Load();
        // Choosing tilt is saved as SwipeEnabled false.
        Assert.Equal((false, true, 1.5f, 2), (stats.SwipeEnabled, stats.Vibrate, stats.SensitivityMultiplier, stats.Difficulty));
    }

    [Fact]
    public void TheTutorialControlButtonsSaveTheSteering()
    {
        var controls = Add<ChangeControlsFromTutorial>("Controls");
        (controls.SelectedSprite, controls.NormalSprite) = (selected, normal);
        controls.AccelerometerBtn = Button("Tilt").AddComponent<Button>();
        controls.SwipeBtn = Button("Swipe").AddComponent<Button>();
        Host.Step();
        controls.ChangeToAccelerometer();
        Host.Step();
        Assert.Same(selected, controls.AccelerometerBtnImage.sprite);
        // Setting swipe and then loading gives false again, so the tutorial's tilt choice was
        // saved.
        stats.SwipeEnabled = true;
        stats.Load();
        Assert.False(stats.SwipeEnabled);
    }

    [Fact]
    public void ALockedDifficultyIsOffAndTaunts()
    {
        // Only hard is unlocked, so normal must be locked.
        stats.HardDifficultyUnlocked = true;
        var difficulty = Difficulty();
        Host.Step();
        // A locked level gets a disabled button, text at half alpha (0.5) and its taunt shown; an
        // unlocked one gets neither.
        Assert.False(difficulty.NormalBtn.interactable);
        Assert.Equal(0.5f, difficulty.midText.color.a);
        Assert.True(difficulty.midTaunt.activeSelf);
        Assert.True(difficulty.HardBtn.interactable);
        Assert.False(difficulty.hardTaunt.activeSelf);
    }

    [Fact]
    public void MutingIsKeptByTheNextScene()
    {
        // This local function hides the class's Button helper inside this test.
        MuteGame Button()
        {
            var mute = Add<Image>("Mute").gameObject.AddComponent<MuteGame>();
            (mute.GameMutedSpr, mute.GameUnmutedSpr) = (selected, normal);
            return mute;
        }
        var mute = Button();
        Host.Step();
        Assert.Same(normal, mute.btnImage.sprite);
        mute.MuteGameAudio();
        // Muting sets the volume to 0 and stores 1 under "Mute" in PlayerPrefs.
        Assert.Equal(0, AudioListener.volume);
        Assert.Equal(1, PlayerPrefs.GetInt("Mute"));
        Assert.Same(selected, mute.btnImage.sprite);

        // Resetting the static flag and the volume leaves only PlayerPrefs to restore muting in
        // the next scene.
        MuteGame.gameIsMuted = false;
        AudioListener.volume = 1;
        SceneManager.sceneLoaded += scene => Add<CheckMuteSettings>("CheckMute").MuteObj = Button().gameObject;
        SceneManager.LoadScene("Menu");
        Host.Run(0.04f);
        Assert.Equal(0, AudioListener.volume);
        // CheckMuteSettings in the new scene mutes again from the saved setting.
        Assert.True(MuteGame.gameIsMuted);
    }
}
