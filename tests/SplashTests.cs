using System.Collections.Generic;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class SplashTests
{
    [Fact]
    public void SplashStoresPrefsKeepsModeAndOpensGalleryAfterSevenTenths()
    {
        List<string> loaded = new List<string>();
        PlayerLoop.Clear();
        PlayerLoop.sceneBuilder = loaded.Add;
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetString("Mode", "kocke");
        new GameObject("Splash").AddComponent<splashScreen>();
        for (int i = 0; i < 18; i++) PlayerLoop.Frame();
        Assert.Empty(loaded);
        for (int i = 0; i < 6; i++) PlayerLoop.Frame();
        Assert.Equal(new[] { "GalleryPage" }, loaded);
        Assert.Equal("Yes", PlayerPrefs.GetString("Preskoci_Interstitial_Home", ""));
        Assert.Equal("Yes", PlayerPrefs.GetString("PrviUlazReklama", ""));
        Assert.Equal("googleplay", PlayerPrefs.GetString("market", ""));
        Assert.Equal("kocke", PlayerPrefs.GetString("Mode", ""));
    }
}
