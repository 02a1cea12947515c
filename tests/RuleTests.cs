/*
 * Drives the gallery scenes through scripted commands and checks what they leave behind. Each test
 * may first set static flags or PlayerPrefs, then passes waits, taps, drags, ad outcomes, loads,
 * sends and resizes to Run, and finally inspects scene objects, textures, renderer states, stored
 * prefs or the captured log. Every test relies on the base constructor for a fresh Program.Start
 * and cleared flags.
 */
using System;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

/// <summary>The rules, branches and error paths that the jobs rest on.</summary>
public class RuleTests : StartTests
{
    [Fact]
    public void DragOverPicturesOpensNothing()
    {
        // A drag across slika3, unlike a tap, must leave neither a PrevewSlike object nor a
        // NazivSlike pref.
        Run("wait 1", "drag slika3 30");
        Assert.Null(GameObject.Find("PrevewSlike"));
        Assert.Null(Pref("NazivSlike"));
    }

    [Fact]
    public void LaterEntryShowsInterstitialAndTapsAreIgnoredWhileItShows()
    {
        // The first entry shows no interstitial, but loading GalleryPage again does.
        Run("wait 1");
        Assert.False(Advertisement.isShowing);
        Run("load GalleryPage", "wait 0.2");
        Assert.True(Advertisement.isShowing);
        // While the ad shows, this tap opens nothing; once "ad skipped" ends it, the same tap
        // opens picture 3.
        Run("tap slika3");
        Assert.Null(GameObject.Find("PrevewSlike"));
        Run("ad skipped", "tap slika3");
        Assert.Equal("3", Texture("PrevewSlike"));
    }

    [Fact]
    public void SkippedVideoLeavesPictureLocked()
    {
        // Skipping the video for slika7 stores no pref for it and keeps its Kupi renderer enabled.
        Run("wait 1", "tap slika7", "ad skipped");
        Assert.Null(Pref("slika7"));
        Assert.True(Renderer("slika7/Kupi").enabled);
        Assert.Null(GameObject.Find("PrevewSlike"));
    }

    [Fact]
    public void LockedPictureStoredUnlockedOpensWithoutVideo()
    {
        // A stored "otkljucan" value for slika8 before start lets the tap open picture 8 with no
        // ad.
        PlayerPrefs.SetString("slika8", "otkljucan");
        Run("wait 1", "tap slika8");
        Assert.False(Advertisement.isShowing);
        Assert.Equal("8", Texture("PrevewSlike"));
    }

    [Fact]
    public void PendingPurchaseUnpaidUnlocksNothingAndClearsPhonePicture()
    {
        // With answersPaid left false by the constructor, a pending Kupi only logs the unpaid
        // store line and clears SetPhoneImage.
        GalleryScene.Kupi = true;
        PodesiScenu.SetPhoneImage = true;
        Assert.Contains("[store] pro: not paid", Run("wait 1"));
        Assert.False(PodesiScenu.SetPhoneImage);
        Assert.Null(Pref("slika7"));
        Assert.True(Renderer("slika7/Kupi").enabled);
    }

    [Fact]
    public void WinWithPhonePictureOnlyClearsItsFlag()
    {
        GalleryScene.Pobeda = true;
        PodesiScenu.SetPhoneImage = true;
        Run("wait 1");
        Assert.False(PodesiScenu.SetPhoneImage);
        Assert.Null(GameObject.Find("PrevewSlike"));
    }

    [Fact]
    public void MissingPhonePictureIsLoggedAndChangesNothing()
    {
        // A nonexistent path makes PostaviSliku log the error line and leave AndroidSlika without
        // a texture.
        string log = Run("wait 1", "send AndroidSlika PostaviSliku /no/such/picture.png", "wait 0.1");
        Assert.Contains("-----> Neka greska", log);
        Assert.Null(Texture("AndroidSlika"));
        Assert.False(PodesiScenu.SetPhoneImage);
        Assert.Null(GameObject.Find("PrevewSlike"));
    }

    [Fact]
    public void InTheEditorThePhonePictureIsPlaceholderSeven()
    {
        // Restarting with --editor makes any sent picture show as texture 7 and keeps the scale at
        // 1,1,1.
        Program.Start("--editor");
        Run("wait 1", "send AndroidSlika PostaviSliku " + PhonePicture, "wait 0.1");
        Assert.Equal("7", Texture("AndroidSlika"));
        Assert.Equal("7", Texture("PrevewSlike"));
        Assert.Equal("(1, 1, 1)", GameObject.Find("AndroidSlika").transform.localScale.ToString());
    }

    [Fact]
    public void OutsideWebPlayerResizeReportsTheRealScreenAndDoesNotPoll()
    {
        Run("wait 1");
        Assert.Equal((480f, 800f), (Resize.ScreenSize.x, Resize.ScreenSize.y));
        // After a resize to 600 wide and a three-second wait, the reported width stays 480 and the
        // camera size stays 5.
        Run("resize 600 800", "wait 3");
        Assert.Equal(480f, Resize.ScreenSize.x);
        Assert.Equal(5f, Camera.main.orthographicSize);
    }
}
