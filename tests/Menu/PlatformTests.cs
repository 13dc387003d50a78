/*
 * Checks the menu's ties to the platform and libraries as their recorded call lists show them:
 * texts and fonts from the language file, the SDK's start-up, pay and exit calls through
 * AndroidJavaClass, analytics calls, messages sent to the SDK's object, and FMOD sound events with
 * the sound and music options. Play must wait for the SDK without blocking, and options must
 * survive a restart through PlayerPrefs.
 */
using System.Linq;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

public class PlatformTests : MenuSceneTest
{
    [Fact]
    public void TextsComeFromTheLanguageFileInTheFontOfTheLanguage()
    {
        OpenMainMenu();
        TextMesh next = GameObject.Find("Bottom Bar/Next Button/Next Text").GetComponent<TextMesh>();
        // The Next Button's text comes from the language file in the default font, as does the
        // achievement row's description below.
        Assert.Equal("To the map", next.text);
        Assert.Same(FontManager.instance.DefaultFont, next.font);

        Tap("MainMenu Panel/Top Left Container/Achievement Button");
        Host.Run(0.2f);
        TextMesh frontFlips = GameObject.Find("Achievement Item1/Achievement Description Text").GetComponent<TextMesh>();
        Assert.Equal("Do 15 front flips", frontFlips.text);
        Assert.Same(FontManager.instance.DefaultFont, frontFlips.font);
    }

    [Fact]
    public void TheSdkStartsUpTakesPurchasesAndExitThroughTheBridgeAndAnalyticsRecordThem()
    {
        // Cleared before the menu opens, so the start call is the first entry and the third ends
        // with the anonymous account.
        TalkingDataGA.Calls.Clear();
        OpenMainMenu();
        Assert.True(VkSDKInit.mSdkInitializeFinished);
        Assert.NotNull(GameObject.Find("/VkSdk"));
        Assert.Equal("OnStart YOUR_TALKINGDATA_APP_ID standin", TalkingDataGA.Calls[0]);
        Assert.EndsWith("ANONYMOUS", TalkingDataGA.Calls[2]);

        Tap("Top Bar/Top Right Container/Shop Button");
        Tap("Shop Panel/Credits Holder/Gem 60");
        // The 60-gem tap calls pay on the bridge, and the last analytics call carries the item,
        // price and amount.
        Assert.Contains("pay", AndroidJavaClass.Calls);
        Assert.EndsWith(" gem_60 6 CNY 60 ", TalkingDataGA.Calls.Last());

        // Back works two seconds after the load. The platform's exit answers cancelled: the game
        // goes on.
        Host.Run(2f);
        Tap("Purchase Failed Dialog/Use Gems Button");
        Host.Key(KeyCode.Escape);
        // Without ExitAnswersConfirmed the exit answer is cancelled, so exit is called but no quit
        // is requested.
        Tap("Exit Confirmation Dialog/Okay Button");
        Assert.Contains("exit", AndroidJavaClass.Calls);
        Assert.False(Host.QuitRequested);
    }

    [Fact]
    public void PlayWaitsForTheSdkAndItsAnswersAreReadAsSent()
    {
        Host.LoadScene((int)Enums.Scene.Menu);
        Host.Step(3);
        PlayerProgression.TutorialCompleted = true;
        // A tap on play before the SDK is up does nothing; the game does not stop for it.
        VkSDKInit.mSdkInitializeFinished = false;
        // The tap runs on another thread and gets 5 s: it has to return while the SDK is not up,
        // and the window must not become the main menu.
        Task tap = Task.Run(() => Tap("Curtain/Content/Play Button"));
        bool answered = tap.Wait(5000);
        // Set back before the asserts, so a failed wait does not leave the later taps facing an
        // SDK that is still down.
        VkSDKInit.mSdkInitializeFinished = true;
        Assert.True(answered);
        Assert.NotEqual(Enums.Window.MainMenu, GameInfo.CurrentWindow);
        Tap("Curtain/Content/Play Button");
        Tap("Sign in Panel/Close Button");
        Assert.Equal(Enums.Window.MainMenu, GameInfo.CurrentWindow);

        // A silent game mutes the sound and the music.
        GameObject.Find("/VkSdk").SendMessage("onFinish", "{\"errCode\":100,\"gameSilent\":true}");
        Assert.False(GameInfo.MusicEnabled || GameInfo.SFXEnabled);

        // A paid order hands on the SDK's own order number.
        string sdkOrder = null;
        AndroidJavaClass.PayAnswersPaid = true;
        // With PayAnswersPaid the callback's third argument is the SDK's order number.
        VkSDK.Instance.Pay((paid, order, sdkOrderNo) => sdkOrder = sdkOrderNo, "gem_60", "Gem 60", 6);
        Assert.Equal("standin-order-1", sdkOrder);
    }

    [Fact]
    public void MenuSoundFollowsTheSoundAndMusicOptionsWhichAreKept()
    {
        OpenMainMenu();
        FMOD_StudioSystem sound = FMOD_StudioSystem.instance;
        // Opening the menu starts the music event, and a button tap plays the click event.
        Assert.Contains("event:/Menu/Music", sound.Played);
        Tap("Top Bar/Top Right Container/Options Button");
        Assert.Equal("event:/Menu/Click", sound.Played.Last());

        // Both toggles off stop the music event and show the disabled sprite; with SFX off, the
        // close tap plays nothing.
        Tap("Options Panel/Options Container/Music Button");
        Tap("Options Panel/Options Container/SFX Button");
        FMOD.Studio.PLAYBACK_STATE music;
        sound.Events.First(e => e.Asset.path == "event:/Menu/Music").getPlaybackState(out music);
        Assert.Equal(FMOD.Studio.PLAYBACK_STATE.STOPPED, music);
        Assert.True(GameObject.Find("Music Button/Music Sprite/Disabled").GetComponent<SpriteRenderer>().enabled);
        sound.Played.Clear();
        Tap("Options Panel/Close Button");
        Assert.Empty(sound.Played);

        // After a restart both options come back from PlayerPrefs, so the menu opens with nothing
        // played.
        Restart();
        Host.LoadScene((int)Enums.Scene.Menu);
        Host.Step(3);
        Assert.False(GameInfo.MusicEnabled || GameInfo.SFXEnabled);
        Assert.Empty(FMOD_StudioSystem.instance.Played);
    }
}
