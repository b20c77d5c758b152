/*
 * Drives the menu buttons, the intro's typed slides, the story cinematic's messages and the
 * loading bar, checking the active scene after each action. The menu test re-creates its objects
 * through a sceneLoaded hook, so the same locals point at the new objects after every load. Tap is
 * the input for the intro and the cinematic, with Host.Run spacing the taps in time.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The main menu, the intro story, the story cinematic and the loading screen.
public class MenuTests : Scene
{
    [Fact]
    public void TheMenuButtonsLoadTheirScenes()
    {
        // Locals so Build can reassign them after each load.
        GoToScene menu = null;
        GoToStory story = null;
        void Build()
        {
            Stats();
            menu = Add<GoToScene>("Menu");
            story = Add<GoToStory>("Story");
            story.StoryBtn = Make("StoryButton");
        }
        Build();
        SceneManager.sceneLoaded += scene => Build();
        Host.Step();
        // Before the intro has been seen the story button is hidden.
        Assert.False(story.StoryBtn.activeSelf);

        // The first Play opens Intro and marks it seen; with IntroSeen set, the next Play goes to
        // Loading.
        menu.Play();
        Host.Run(0.04f);
        Assert.Equal("Intro", ActiveScene);
        Assert.True(PlayerStats._Instance.IntroSeen);
        Assert.True(story.StoryBtn.activeSelf);
        menu.Play();
        Host.Step();
        Assert.Equal("Loading", ActiveScene);

        // As with Play, the first call opens Tutorial and the second goes to Loading.
        menu.GoToTutorial();
        Host.Step();
        Assert.Equal("Tutorial", ActiveScene);
        menu.GoToTutorial();
        Host.Step();
        Assert.Equal("Loading", ActiveScene);

        // Leaving a paused game through a scene button resets the time scale to 1 and the pause
        // flag.
        PauseScript.GameIsPaused = true;
        Time.timeScale = 0;
        menu.SceneToGo = "Menu";
        menu.GoToSpecificScene();
        Host.Step();
        Assert.Equal("Menu", ActiveScene);
        Assert.Equal(1, Time.timeScale);
        Assert.False(PauseScript.GameIsPaused);

        menu.QuitGame();
        Assert.True(Host.QuitAsked);
    }

    static TextAnimation Slide(IntroController intro, int i, string text)
    {
        // Only slide 0 and its image start active; each slide types its text into its own Text.
        var slide = Make("Slide" + i, i == 0);
        var animation = slide.AddComponent<TextAnimation>();
        animation.IntroText = text;
        animation.DisplayText = slide.AddComponent<Text>();
        intro.IntroText[i] = slide;
        intro.IntroImage[i] = Make("Image" + i, i == 0);
        return animation;
    }

    static IntroController Intro()
    {
        var intro = Add<IntroController>("Intro");
        intro.IntroText = new GameObject[4];
        intro.IntroImage = new GameObject[4];
        intro.skipButton = Make("Skip", false);
        intro.tapTxt = Make("TapText");
        return intro;
    }

    [Fact]
    public void TheIntroTypesEachSlideAndTapsWalkToTheLast()
    {
        var intro = Intro();
        var first = Slide(intro, 0, "The ark is the last hope of all");
        for (int i = 1; i < 4; i++) Slide(intro, i, "Go");
        Host.Step();
        // One step shows the first letter plus the cursor; 0.06 s more reaches "The _".
        Assert.Equal("T_", first.DisplayText.text);
        Host.Run(0.06f);
        Assert.Equal("The _", first.DisplayText.text);

        Host.Run(0.16f);
        // While typing, the first tap completes the text and stays on slide 0; the second moves to
        // slide 1, hiding slide 0's text and image.
        Tap();
        Assert.Equal("The ark is the last hope of all", first.DisplayText.text);
        Assert.Equal(0, intro.IntroStatus);
        Tap();
        Assert.Equal(1, intro.IntroStatus);
        Assert.False(intro.IntroText[0].activeSelf || intro.IntroImage[0].activeSelf);
        Assert.True(intro.IntroText[1].activeSelf && intro.IntroImage[1].activeSelf);

        // Four taps 0.1 s apart pass the last slide: status stops at 3, the skip button appears
        // and the tap hint hides.
        for (int i = 0; i < 4; i++)
        {
            Host.Run(0.1f);
            Tap();
        }
        Assert.Equal(3, intro.IntroStatus);
        Assert.True(intro.skipButton.activeSelf);
        Assert.False(intro.tapTxt.activeSelf);
    }

    [Fact]
    public void ATapInTheFirstFifthOfASecondDoesNotSkip()
    {
        var intro = Intro();
        var first = Slide(intro, 0, "The ark is the last hope of all");
        Host.Step();
        // A tap right after the first step neither completes the text nor moves on; typing goes on
        // with the cursor.
        Tap();
        Host.Run(0.1f);
        Assert.EndsWith("_", first.DisplayText.text);
        Assert.Equal(0, intro.IntroStatus);
    }

    [Fact]
    public void TheCinematicTypesEachMessageAndEndsOnTheMissionSelection()
    {
        var music = Make("Background Music");
        var text = Add<Text>("Message");
        text.gameObject.AddComponent<UITextTypeWriter>();
        var story = Add<CinematicPhase1TextController>("Story");
        Assert.False(music.activeSelf);
        story.instantMessageText = text;
        // Five images, only the first active at start.
        var images = Enumerable.Range(1, 5).Select(i => Make("Cinematic" + i, i == 1)).ToArray();
        (story.cinematic1, story.cinematic2, story.cinematic3, story.cinematic4, story.cinematic5) = (images[0], images[1], images[2], images[3], images[4]);
        story.typingMessage = Enumerable.Range(0, 11).Select(i => "Message number " + i).ToArray();
        Host.Run(0.1f);
        Assert.StartsWith("Mes", text.text);
        Assert.True(text.text.Length < "Message number 0_".Length);
        Host.Run(0.5f);
        Assert.Equal("Message number 0_", text.text);

        // The 1-based image expected to be the only active one after each tap; 0 means that tap is
        // not checked.
        var shown = new[] { 0, 2, 0, 3, 0, 4, 0, 3, 5, 0 };
        for (int tap = 0; tap < 10; tap++)
        {
            Tap();
            // Each tap moves on one message, so after tap 0 messageOrder is 2.
            Assert.Equal(tap + 2, story.messageOrder);
            Assert.StartsWith("M", text.text);
            if (shown[tap] > 0) Assert.Equal(new[] { shown[tap] }, images.Select((image, i) => (image, i)).Where(p => p.image.activeSelf).Select(p => p.i + 1));
        }
        // 1.9 s lets the last message finish; the tap leaves messageOrder at 11, LastMission
        // becomes 1 only 0.2 s later, and another tap opens MissionSelection2.
        Host.Run(1.9f);
        Tap();
        Assert.Equal(11, story.messageOrder);
        Assert.Equal("Message number 10_", text.text);
        Assert.Equal(0, PlayerPrefs.GetInt("LastMission"));
        Host.Run(0.2f);
        Assert.Equal(1, PlayerPrefs.GetInt("LastMission"));
        Tap();
        Assert.Equal("MissionSelection2", ActiveScene);
    }

    [Fact]
    public void TheLoadingBarFillsWhileMainLoads()
    {
        // The loading screen is built once Loading is active and stepped until Main is; the bar
        // must never go down and must end at 1.
        SceneManager.LoadScene("Loading");
        Host.Step();
        var loading = Add<LoadingScene>("Loading");
        loading.LoadingImage = Add<Image>("Bar");
        loading.LoadingImage.fillAmount = 0;
        var fills = new System.Collections.Generic.List<float>();
        while (ActiveScene == "Loading")
        {
            Host.Step();
            fills.Add(loading.LoadingImage.fillAmount);
        }
        Assert.Equal("Main", ActiveScene);
        Assert.True(fills.Count > 2);
        Assert.Equal(fills.OrderBy(f => f), fills);
        Assert.Equal(1, fills.Last(), 3);
    }
}
