using UnityEngine;
using Xunit;

public class JobTests : StartTests
{
    [Fact]
    public void SplashStoresPrefsKeepsModeAndOpensGalleryAfterSevenTenths()
    {
        PlayerPrefs.SetString("Mode", "kocke");
        Run("wait 0.6");
        Assert.Null(GameObject.Find("Main Camera"));
        Assert.Equal("Yes", Pref("Preskoci_Interstitial_Home"));
        Assert.Equal("Yes", Pref("PrviUlazReklama"));
        Assert.Equal("googleplay", Pref("market"));
        Assert.Equal("kocke", Pref("Mode"));
        Run("wait 0.2");
        Assert.NotNull(GameObject.Find("Main Camera").GetComponent<GalleryScene>());
    }

    [Fact]
    public void TapOnFreePictureOpensStartOptionsWithItsPreview()
    {
        Run("wait 1", "tap slika3");
        Assert.Equal("3", GameObject.Find("PrevewSlike").GetComponent<Renderer>().material.mainTexture.name);
        Assert.Equal("slika3", Pref("Staza"));
    }
}
