using System;
using System.IO;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The stand-ins hold static state, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from an empty scene and empty prefs, and plays the engine's part.
public class JobTests
{
    readonly StringWriter screen = new StringWriter();

    public JobTests()
    {
        // Loading a scene first drops the last test's objects and coroutines; their OnDestroy may
        // print, which is why Console.SetOut comes last, keeping those lines out of screen.
        SceneManager.LoadScene("Test");
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1;
        Engine.touches = new Touch[0];
        // Static in the stub; cleared so an ad shown before any Start fails, as the not-finished
        // test expects.
        Advertisement.isInitialized = false;
        HR_PlayerCars.Instance.cars.Clear();
        Console.SetOut(screen);
    }

    static T Add<T>(string name) where T : Component, new()
    {
        return new GameObject(name).AddComponent<T>();
    }

    /// <summary>
    /// Runs one frame with a single touch; the array stays set afterward, so a further frame would
    /// see the same touch again.
    /// </summary>
    static void Finger(float x, float y, TouchPhase phase)
    {
        Engine.touches = new[] { new Touch { position = new Vector2(x, y), phase = phase } };
        Engine.Frame(0.02f);
    }

    [Fact]
    public void NameEntryShowsOnFirstRunAndStoresTheName()
    {
        // A stored car index of 3 is expected to go back to 0 on a first run, when no id is
        // stored.
        PlayerPrefs.SetInt("SelectedPlayerCarIndex", 3);
        isimYap panel = Add<isimYap>("IsimPanel");
        panel.isim = Add<InputField>("Isim");
        Engine.Frame(0.02f);
        Assert.True(panel.gameObject.activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("SelectedPlayerCarIndex"));

        panel.isim.text = "Ayşe";
        // yap is expected to store the typed text as id and load MainMenu, which ends the test
        // scene.
        panel.yap();
        Assert.Equal("Ayşe", PlayerPrefs.GetString("id"));
        Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);

        // A new panel is needed in the new scene; with an id stored it hides itself in Start.
        panel = Add<isimYap>("IsimPanel");
        Engine.Frame(0.02f);
        Assert.False(panel.gameObject.activeSelf);
    }

    /// <summary>
    /// The RectTransform is added after the Image and replaces the Transform; 200 is the
    /// full-energy width the asserts scale from.
    /// </summary>
    static RectTransform EnergyBar()
    {
        GameObject bar = new GameObject("EnerjiBar");
        bar.AddComponent<enerji>();
        bar.AddComponent<Image>();
        RectTransform rt = bar.AddComponent<RectTransform>();
        rt.sizeDelta = new Vector2(200, 20);
        return rt;
    }

    [Fact]
    public void EnergyFirstRunFillsToFiveAndStartsTheClock()
    {
        RectTransform bar = EnergyBar();
        Engine.Frame(0.02f);
        Assert.Equal(5, PlayerPrefs.GetInt("enerji"));
        Assert.NotEqual("", PlayerPrefs.GetString("sysString"));
        Assert.Equal(200, bar.sizeDelta.x);
    }

    /// <summary>
    /// Each row sets energy and a stored clock some minutes back; e.g. 70 minutes with 1 energy
    /// expects 3 and a bar 200 * 3 / 5 = 120 wide.
    /// </summary>
    [Theory]
    [InlineData(2 * 24 * 60, 0, 5)] // a day or more: full
    [InlineData(70, 1, 3)]          // whole hours, as the script counts them
    [InlineData(2 * 60, 2, 5)]      // twice the hours past the cap
    [InlineData(-3 * 60, 2, 2)]     // clock moved back: none
    [InlineData(45, 2, 3)]          // 30 minutes or more: one
    [InlineData(10, 2, 2)]          // under 30 minutes: none
    public void EnergyRefillsByTheTimeGone(int minutesAgo, int before, int after)
    {
        PlayerPrefs.SetInt("enerji", before);
        // The stored clock is local time written as DateTime.ToBinary text.
        PlayerPrefs.SetString("sysString", DateTime.Now.AddMinutes(-minutesAgo).ToBinary().ToString());
        RectTransform bar = EnergyBar();
        Engine.Frame(0.02f);
        Assert.Equal(after, PlayerPrefs.GetInt("enerji"));
        // Width in proportion to energy, compared to three decimals.
        Assert.Equal(200 * after / 5f, bar.sizeDelta.x, 3);
        if (minutesAgo == 70)
        {
            Assert.Equal("01", PlayerPrefs.GetString("saat"));
            Assert.Equal("10", PlayerPrefs.GetString("dakika"));
        }
    }

    [Fact]
    public void ClockShowsLocalTime()
    {
        Text saat = Add<Text>("Saat");
        saat.gameObject.AddComponent<batery>();
        string before = DateTime.Now.ToString("HH:mm");
        Engine.Frame(0.02f);
        // Either minute is accepted, in case the clock turns over between the read and the frame.
        Assert.Contains(saat.text, new[] { before, DateTime.Now.ToString("HH:mm") });
    }

    [Fact]
    public void MissionMarkerHidesWithoutMissionCity()
    {
        gorevVarmi marker = Add<gorevVarmi>("Gorev");
        Engine.Frame(0.02f);
        Assert.False(marker.gameObject.activeSelf);

        // A fresh marker is needed because Engine.Frame never starts a behaviour on an inactive
        // object, so the hidden one would never look again.
        PlayerPrefs.SetString("sehir", "İSTANBUL");
        marker = Add<gorevVarmi>("Gorev");
        Engine.Frame(0.02f);
        Assert.True(marker.gameObject.activeSelf);
    }

    [Fact]
    public void MissionPayoutPaysAndClearsTheMission()
    {
        PlayerPrefs.SetString("sehir", "İSTANBUL");
        PlayerPrefs.SetString("iklim", "KIŞ");
        PlayerPrefs.SetString("gorevGelir", "250");
        PlayerPrefs.SetString("gorev-İSTANBUL", "1");
        PlayerPrefs.SetInt("Currency", 100);
        kariyerGorevSon son = Add<kariyerGorevSon>("GorevSon");
        son.kazanilan = Add<Text>("Kazanilan").gameObject;
        son.sehir = Add<Text>("Sehir").gameObject;
        son.iklim = Add<Text>("Iklim").gameObject;
        Engine.Frame(0.02f);
        Assert.Equal("250", son.kazanilan.GetComponent<Text>().text);
        Assert.Equal("İSTANBUL", son.sehir.GetComponent<Text>().text);
        Assert.Equal("KIŞ", son.iklim.GetComponent<Text>().text);
        // 100 coins plus the 250 payout gives 350; the mission city and income are cleared.
        Assert.Equal(350, PlayerPrefs.GetInt("Currency"));
        Assert.Equal("", PlayerPrefs.GetString("sehir"));
        Assert.Equal("", PlayerPrefs.GetString("gorevGelir"));
        Assert.True(son.gameObject.activeSelf);

        // A second payout object finds no mission, hides itself and pays nothing more.
        son = Add<kariyerGorevSon>("GorevSon");
        Engine.Frame(0.02f);
        Assert.False(son.gameObject.activeSelf);
        Assert.Equal(350, PlayerPrefs.GetInt("Currency"));
    }

    [Fact]
    public void BuyingAMapSpendsCoinsOnlyWhenTheySuffice()
    {
        PlayerPrefs.SetInt("Currency", 1000);
        // Col counts as bought already, so its button is expected to hide at Start.
        PlayerPrefs.SetInt("harita_Col", 1);
        haritaAc col = Add<haritaAc>("ColButon");
        col.harita = "Col";
        haritaAc sehir = Add<haritaAc>("SehirButon");
        sehir.harita = "Sehir";
        Engine.Frame(0.02f);
        Assert.False(col.gameObject.activeSelf);
        Assert.True(sehir.gameObject.activeSelf);

        // 1500 is more than the 1000 held, so nothing changes; 600 then leaves 400, stores
        // harita_Sehir as 1 and hides the button.
        sehir.satinAl(1500);
        Assert.Equal(1000, PlayerPrefs.GetInt("Currency"));
        Assert.True(sehir.gameObject.activeSelf);

        sehir.satinAl(600);
        Assert.Equal(400, PlayerPrefs.GetInt("Currency"));
        Assert.Equal(1, PlayerPrefs.GetInt("harita_Sehir"));
        Assert.False(sehir.gameObject.activeSelf);
    }

    [Theory]
    [InlineData(170, 178, 42, 42)]
    [InlineData(150, 225, 135, 0)]
    [InlineData(120, 41, 144, 41)]
    [InlineData(100, 255, 255, 255)]
    public void DifficultyColourFollowsTheSelectedCar(float zorluk, byte r, byte g, byte b)
    {
        // Car 0 has no RCC_CarControllerV3; index 1 points the script at car 1, whose maxspeed is
        // 120.
        HR_PlayerCars.Instance.cars.Add(new HR_PlayerCars.Cars { playerCar = new GameObject("Araba0") });
        GameObject car = new GameObject("Araba1");
        car.AddComponent<RCC_CarControllerV3>().maxspeed = 120;
        HR_PlayerCars.Instance.cars.Add(new HR_PlayerCars.Cars { playerCar = car });
        PlayerPrefs.SetInt("SelectedPlayerCarIndex", 1);
        butonRenk renk = Add<butonRenk>("Zorluk");
        renk.zorluk = zorluk;
        Image image = renk.gameObject.AddComponent<Image>();
        Engine.Frame(0.02f);
        // Color32 converts each byte by dividing by 255, so the expected value compares exactly
        // with the stub's float Color.
        Assert.Equal((Color)new Color32(r, g, b, 255), image.color);
    }

    [Fact]
    public void RewardedAdGivesEnergyUpToFiveOrCoins()
    {
        benzinReklam reklam = Add<benzinReklam>("Reklam");
        reklam.gameObject.AddComponent<Button>();
        PlayerPrefs.SetInt("enerji", 4);
        // This frame runs Start, which the next test shows an ad needs in order to finish.
        Engine.Frame(0.02f);
        // From 4 one fuel ad reaches 5, a second stays at 5, and a coin ad adds 150 to the missing
        // Currency key, which reads 0.
        reklam.ShowAd("benzin");
        Assert.Equal(5, PlayerPrefs.GetInt("enerji"));
        reklam.ShowAd("benzin");
        Assert.Equal(5, PlayerPrefs.GetInt("enerji"));
        reklam.ShowAd("para");
        Assert.Equal(150, PlayerPrefs.GetInt("Currency"));
    }

    [Fact]
    public void RewardedAdThatDidNotFinishPaysNothing()
    {
        benzinReklam reklam = Add<benzinReklam>("Reklam");
        reklam.ShowAd("benzin");
        reklam.ShowAd("para");
        Assert.Equal(0, PlayerPrefs.GetInt("enerji"));
        Assert.Equal(0, PlayerPrefs.GetInt("Currency"));
        // The rewarded-ad stub prints Failed when the service was never initialised.
        Assert.Contains("Failed", screen.ToString());
    }

    [Fact]
    public void CareerMissionSpendsEnergyAndLoadsTheWeathersHighway()
    {
        PlayerPrefs.SetInt("enerji", 2);
        PlayerPrefs.SetString("iklim", "YAĞMURLU");
        // 2 energy becomes 1, SelectedModeIndex is set to 0, and the scene comes from iklim.
        Add<butonlar>("Butonlar").kariyerScene();
        Assert.Equal(1, PlayerPrefs.GetInt("enerji"));
        Assert.Equal(0, PlayerPrefs.GetInt("SelectedModeIndex"));
        Assert.Equal("HighwayRainy", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void CareerMissionWithoutEnergyShowsThePanel()
    {
        butonlar butonlar = Add<butonlar>("Butonlar");
        butonlar.enerjiyok = new GameObject("EnerjiYok");
        butonlar.enerjiyok.SetActive(false);
        butonlar.kariyerScene();
        Assert.True(butonlar.enerjiyok.activeSelf);
        // Energy was never set and reads 0, so no scene loads and the active scene stays Test.
        Assert.Equal("Test", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void MenuButtonsToggleFlipPauseLoadAndRate()
    {
        butonlar butonlar = Add<butonlar>("Butonlar");
        GameObject panel = new GameObject("Ayarlar");
        butonlar.aktifDeaktif(panel);
        Assert.False(panel.activeSelf);
        butonlar.aktifDeaktif(panel);
        Assert.True(panel.activeSelf);

        butonlar.prefAcKapa("ses");
        Assert.Equal(1, PlayerPrefs.GetInt("ses"));
        butonlar.prefAcKapa("ses");
        Assert.Equal(0, PlayerPrefs.GetInt("ses"));

        butonlar.durdurDevam();
        Assert.Equal(0, Time.timeScale);
        butonlar.durdurDevam();
        Assert.Equal(1, Time.timeScale);

        butonlar.Rate();
        Assert.Contains("open market://details?id=com.mitaren.driver3d", screen.ToString());

        butonlar.sceneAc("Garage");
        Assert.Equal("Garage", SceneManager.GetActiveScene().name);
        // reStart is expected to reload the active scene, so it stays Garage and every object, the
        // new butonlar too, is gone.
        Add<butonlar>("Butonlar").reStart();
        Assert.Equal("Garage", SceneManager.GetActiveScene().name);
        Assert.Empty(Engine.objects);
        Add<butonlar>("Butonlar").anaMenu();
        Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
    }

    /// <summary>
    /// gorevZaman is stored before the object is added, and no frame runs here, so each test picks
    /// the length of the first frame.
    /// </summary>
    static countdown Countdown(string gorevZaman)
    {
        PlayerPrefs.SetString("gorevZaman", gorevZaman);
        countdown sayac = Add<countdown>("Sayac");
        sayac.yazi = Add<Text>("Sure").gameObject;
        sayac.yazi2 = Add<Text>("Sonuc").gameObject;
        return sayac;
    }

    [Fact]
    public void CountdownCountsDownThenFailsOnce()
    {
        countdown sayac = Countdown("1");
        Text sure = sayac.yazi.GetComponent<Text>(), sonuc = sayac.yazi2.GetComponent<Text>();
        // Frames of 0.6 s; after ten of them the text is at 0, the failure message shows in red,
        // and sayici is true.
        Engine.Frame(0.6f);
        Assert.Equal("4", sure.text);
        for (int i = 0; i < 9; i++)
        {
            Engine.Frame(0.6f);
        }
        Assert.Equal("0", sure.text);
        Assert.Equal("GÖREV TAMAMLANAMADI!", sonuc.text);
        Assert.Equal(Color.red, sonuc.color);
        Assert.True(sayac.sayici);
    }

    [Fact]
    public void CountdownStopsWhilePaused()
    {
        countdown sayac = Countdown("10");
        Engine.Frame(1);
        // durdurDevam sets the time scale to 0, so every later frame has deltaTime 0; the text
        // stays at 13 and sayici stays false.
        Add<butonlar>("Durdur").durdurDevam();
        for (int i = 0; i < 20; i++)
        {
            Engine.Frame(1);
        }
        Assert.Equal("13", sayac.yazi.GetComponent<Text>().text);
        Assert.False(sayac.sayici);
    }

    static TouchCamera Camera(Vector3 position)
    {
        TouchCamera kamera = Add<TouchCamera>("Main Camera");
        // The helper's own name hides the Camera type inside this class, so the component is named
        // in full.
        kamera.gameObject.AddComponent<UnityEngine.Camera>();
        kamera.transform.position = position;
        // anaPos stays at the origin; a step is dropped when it would end too far from it (80 when
        // panning, 60 in edit mode).
        kamera.anaPos = new GameObject("AnaPos");
        Engine.Frame(0.02f);
        return kamera;
    }

    /// <summary>
    /// A drag of 100 px right and 20 px up from x 0 expects x -5 and z -1; from x -77 the end (-82,
    /// 10, -1) is about 82.6 from anaPos, so the camera stays put.
    /// </summary>
    [Theory]
    [InlineData(0, -5, -1)]    // against the finger, 1/20 unit a pixel
    [InlineData(-77, -77, 0)]  // a step ending 80 or more from anaPos is dropped
    public void DragPansAgainstTheFinger(float x, float xAfter, float zAfter)
    {
        TouchCamera kamera = Camera(new Vector3(x, 10, 0));
        Finger(100, 100, TouchPhase.Began);
        Finger(200, 120, TouchPhase.Moved);
        Assert.Equal(xAfter, kamera.transform.position.x, 3);
        Assert.Equal(zAfter, kamera.transform.position.z, 3);
    }

    [Theory]
    [InlineData("Cube (2)", 0, 2)]   // axes turned 45°
    [InlineData("Cube (1)", 0, 0)]   // a drag begun on another object
    [InlineData("Cube (2)", 59, 59)] // a step ending 60 or more from anaPos is dropped
    public void EditDragMovesOnlyFromTheCube(string begunOn, float z, float after)
    {
        // Edit mode is on before Start runs.
        PlayerPrefs.SetInt("duzenle", 1);
        TouchCamera kamera = Camera(new Vector3(0, 0, z));
        BoxCollider cube = Add<BoxCollider>(begunOn);
        cube.size = new Vector3(10, 10, 10);
        cube.transform.position = new Vector3(100, 100, 50);
        // The ray starts at the camera's z with the touch's x and y, so it meets the cube at z 50
        // when the touch is at (100, 100).
        Finger(100, 100, TouchPhase.Began);
        Finger(120, 120, TouchPhase.Moved);
        Assert.Equal(0, kamera.transform.position.x, 3);
        Assert.Equal(after, kamera.transform.position.z, 3);
    }

    [Fact]
    public void BannerAndInterstitialShowAndHide()
    {
        Add<GoogleMobileAdsShower>("Reklamlar");
        Engine.Frame(0.02f);
        // In any scene other than kariyer the script is expected to print nothing.
        Assert.Equal("", screen.ToString());

        SceneManager.LoadScene("kariyer");
        GoogleMobileAdsShower ads = Add<GoogleMobileAdsShower>("Reklamlar");
        ads.bannerID = "banner-1";
        Engine.Frame(0.02f);
        ads.ShowBanner();
        ads.HideAds();
        ads.ShowInterstital();
        ads.ShowBanner();
        // Ending the scene runs OnDestroy, which is expected to print the final hide and destroy
        // lines.
        SceneManager.LoadScene("MainMenu");
        string interstitial = "interstitial ca-app-pub-0000000000000000/0000000000 shown full screen\n";
        string banner = "banner banner-1 loaded at Bottom\nbanner banner-1 shown at Bottom\n";
        Assert.Equal(interstitial + banner + "banner banner-1 hidden at Bottom\n" + interstitial + banner +
            "banner banner-1 hidden at Bottom\nbanner banner-1 destroyed at Bottom\n", screen.ToString().Replace("\r", ""));
    }

    [Fact]
    public void TopBannerIsRequestedAtStartAndDestroyedWithItsScene()
    {
        Add<adsbanner>("Banner");
        Engine.Frame(0.02f);
        SceneManager.LoadScene("MainMenu");
        // The top banner is expected to load in Start and be destroyed when its scene ends.
        Assert.Equal("banner ca-app-pub- loaded at Top\nbanner ca-app-pub- destroyed at Top",
            screen.ToString().Replace("\r", "").TrimEnd());
    }

    [Fact]
    public void ResetWipesEverySavedKey()
    {
        PlayerPrefs.SetInt("Currency", 500);
        PlayerPrefs.SetString("id", "Ayşe");
        // delpleter is expected to delete every key in its Start, so both reads fall back to 0 and
        // "".
        Add<delpleter>("Sil");
        Engine.Frame(0.02f);
        Assert.Equal(0, PlayerPrefs.GetInt("Currency"));
        Assert.Equal("", PlayerPrefs.GetString("id"));
    }
}
