/*
 * Checks each game behaviour end to end. A test sets prefs or static fields, feeds Program's text
 * commands through Run, and then asserts on prefs, objects and renderers found by name or by
 * parent path. The splash scene gives way to the gallery between 0.6 and 0.8 seconds, so the waits
 * are timed around that switch. Values set before the first command are in place when the scripts
 * first run.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

/// <summary>One test for each job of the game.</summary>
public class JobTests : StartTests
{
    [Fact]
    public void SplashStoresPrefsKeepsModeAndOpensGalleryAfterSevenTenths()
    {
        PlayerPrefs.SetString("Mode", "kocke");
        // At 0.6 seconds the gallery is not built yet. Another 0.2 seconds passes the switch.
        Run("wait 0.6");
        Assert.Null(GameObject.Find("Main Camera"));
        Assert.Equal("Yes", Pref("Preskoci_Interstitial_Home"));
        Assert.Equal("Yes", Pref("PrviUlazReklama"));
        Assert.Equal("googleplay", Pref("market"));
        Assert.Equal("kocke", Pref("Mode"));
        // Each trailing word reaches the splash script as one string argument.
        Run("wait 0.2", "send Splash PodesiJezik sr", "send Splash MarketJe amazon");
        Assert.NotNull(GameObject.Find("Main Camera").GetComponent<GalleryScene>());
        Assert.Equal("sr", Pref("jezik"));
        Assert.Equal("amazon", Pref("market"));
    }

    [Fact]
    public void GalleryOpensWithFreePicturesStoredAndOverlaysAndMarksFromPrefs()
    {
        PlayerPrefs.SetString("slika8", "otkljucan");
        PlayerPrefs.SetString("8", "presao");
        // The overlay is still there at 0.8 seconds and gone by 0.9.
        Run("wait 0.8");
        Assert.NotNull(GameObject.Find("Maska2"));
        Run("wait 0.1");
        Assert.Null(GameObject.Find("Maska2"));
        // Pictures 6, 13 and 36 lie outside the locked ranges of the gallery layout, while 7 lies
        // inside one, so it gets no stored value.
        Assert.Equal(new[] { "otkljucan", "otkljucan", "otkljucan", null }, new[] { Pref("slika6"), Pref("slika13"), Pref("slika36"), Pref("slika7") });
        Assert.True(Renderer("slika7/Kupi").enabled);
        Assert.False(Renderer("slika8/Kupi").enabled);
        Assert.True(Renderer("slika8/Presao").enabled);
        Assert.False(Renderer("slika7/Presao").enabled);
        Assert.True(GameObject.Find("slika1").GetComponent<Collider>().enabled);
        Renderer play = GameObject.Find("Main Camera").GetComponent<GalleryScene>().playDugme.GetComponent<Renderer>();
        Assert.Equal(("slika4", 12), (play.sortingLayerName, play.sortingOrder));
    }

    [Fact]
    public void TapOnFreePictureOpensStartOptionsAndSecondTapStartsTheGame()
    {
        // One second brings the gallery up. The tap then presses in one frame and releases in the
        // next.
        Run("wait 1", "tap slika3");
        Assert.True(GameObject.Find("SetSettings").GetComponent<AudioSource>().isPlaying);
        Assert.Equal(("3", "slika3"), (Pref("NazivSlike"), Pref("Staza")));
        Assert.Equal("3", Texture("PrevewSlike"));
        Assert.NotNull(GameObject.Find("level1/Izabran"));
        Assert.Null(GameObject.Find("level2/Izabran"));
        Assert.False(GameObject.Find("Pro").GetComponent<Collider>().enabled);
        Assert.True(GameObject.Find("DugmeZaIzlaz").GetComponent<Collider>().enabled);
        Run("tap slika3");
        Assert.NotNull(GameObject.Find("empty_LevelControl"));
    }

    [Fact]
    public void LockedPictureWatchedToTheEndIsUnlockedAndOpened()
    {
        // A locked picture starts a rewarded video instead of opening the start options.
        Run("wait 1", "tap slika7");
        Assert.True(Advertisement.isShowing);
        Assert.Null(GameObject.Find("PrevewSlike"));
        // Ending the ad as finished runs the callback that unlocks and opens the picture.
        Run("ad finished");
        Assert.Equal("otkljucan", Pref("slika7"));
        Assert.False(Renderer("slika7/Kupi").enabled);
        Assert.Equal("7", Texture("PrevewSlike"));
    }

    [Fact]
    public void ReturnAfterWinReopensStartOptionsForStoredPicture()
    {
        // These static fields are read once the gallery starts, so setting them before the first
        // wait is enough.
        GalleryScene.Pobeda = true;
        PlayerPrefs.SetString("NazivSlike", "5");
        Run("wait 0.8");
        Assert.Null(GameObject.Find("PrevewSlike"));
        Run("wait 0.1");
        Assert.Equal("5", Texture("PrevewSlike"));
        Assert.False(GalleryScene.Pobeda);
    }

    [Fact]
    public void PendingProPurchasePaidUnlocksEveryLockedPicture()
    {
        GalleryScene.Kupi = true;
        // Makes AppStore.Buy answer paid, so the pending purchase goes through.
        AppStore.answersPaid = true;
        Run("wait 1");
        Assert.False(GalleryScene.Kupi);
        Assert.Equal(new[] { "otkljucan", "otkljucan" }, new[] { Pref("slika7"), Pref("slika35") });
        Assert.False(Renderer("slika35/Kupi").enabled);
    }

    [Fact]
    public void PhonePictureBecomesTextureScaledToItsAspectAndOpensStartOptions()
    {
        Run("wait 1", "send AndroidSlika PostaviSliku " + PhonePicture, "wait 0.1");
        Texture picture = Renderer("AndroidSlika").material.mainTexture;
        Assert.Equal((10, 5), (picture.width, picture.height));
        Assert.Equal("(0.4, 1, 0.2)", GameObject.Find("AndroidSlika").transform.localScale.ToString());
        Assert.True(PodesiScenu.SetPhoneImage && PostaviIzGalerije.phoneImage);
        Assert.Same(picture, Renderer("PrevewSlike").material.mainTexture);
        Run("send AndroidSlika PostaviSliku " + PhonePicture, "wait 0.1");
        // This uses Object's conversion to bool, which is false once the first texture has been
        // destroyed by the second picture.
        Assert.False(picture);
        Assert.True(Renderer("AndroidSlika").material.mainTexture);
    }

    [Fact]
    public void PageAnimationEventsSwitchTapsAndSetLayers()
    {
        Run("wait 1", "send down CheckAnimationB");
        Assert.False(GameObject.Find("slika1").GetComponent<Collider>().enabled);
        Assert.False(GameObject.Find("More").GetComponent<Collider>().enabled);
        // The numeric words arrive as text and are converted into the int parameters.
        Run("send down changeLayerB 5", "send down changeLayerA 3", "send down RenderLayerA 0", "send down RenderLayerBack 0", "send down CheckAnimationE");
        Assert.Equal((5, 5, 3), (Renderer("down1/slikaB").sortingOrder, Renderer("down1/slikaB/Kupi").sortingOrder, Renderer("down1/slikaA").sortingOrder));
        Assert.False(Renderer("down1/slikaA").enabled);
        Assert.True(Renderer("down1/slikaB").enabled);
        Assert.False(Renderer("down2/slikaB/Kupi").enabled);
        Assert.True(GameObject.Find("slika1").GetComponent<Collider>().enabled);
    }

    [Fact]
    public void PieceLeavingTheZoneRestsAtPuzzleScaleAndComesOnScreen()
    {
        // The load switches scenes at the end of its own frame, so the pieces exist afterwards.
        Run("wait 1", "load GamePage");
        Puzzle puzzle = GameObject.Find("empty_LevelControl").GetComponent<Puzzle>();
        puzzle.take = true;
        Run("exit Zona komad1", "exit Zona komad3");
        Transform left = GameObject.Find("komad1").transform;
        Assert.Equal("(0.5, 0.5, 1)", left.localScale.ToString());
        Assert.Equal("(-2.65, -0.75, 100)", left.position.ToString());
        Assert.Equal("(0.1, -1, 100)", GameObject.Find("komad3").transform.position.ToString());
        Assert.Null(left.GetComponent<Rigidbody>());
        Assert.False(puzzle.take);
        Assert.True(Puzzle.madeMove);
    }

    [Fact]
    public void WebPlayerReportsCanvasUntilTheWindowIsResizedThenFitsTheCamera()
    {
        // Start clears everything again and switches on web-player mode.
        Program.Start("--web");
        Run("wait 1");
        Assert.Equal((360f, 600f), (Resize.ScreenSize.x, Resize.ScreenSize.y));
        Run("resize 600 800", "wait 2");
        Assert.Equal((600f, 800f), (Resize.ScreenSize.x, Resize.ScreenSize.y));
        // The camera fits width 6 to the new screen: 6 / 2 × 800 / 600 = 4, checked to 3 decimal
        // places.
        Assert.Equal(4f, Camera.main.orthographicSize, 3);
    }

    [Fact]
    public void BackgroundFollowsTheVisibleSizeEveryFrame()
    {
        Run("wait 1");
        Assert.Equal("(0.8, 0.5, 1)", GameObject.Find("Pozadina").transform.localScale.ToString());
        Run("resize 600 800");
        Assert.Equal("(1, 0.5, 1)", GameObject.Find("Pozadina").transform.localScale.ToString());
    }

    [Fact]
    public void BannerLogsItsWarningAtStart()
    {
        // The banner's warning text has to appear in the output of the first second.
        Assert.Contains("Ovo je editor", Run("wait 1"));
    }
}
