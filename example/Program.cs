// The start: plays the engine's part. It builds what each scene holds, runs frames, presses the
// buttons a player would press and prints what the screen shows after each step.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Static fields point at the objects of the menu built last; each MainMenu call ends the scene and
/// reassigns them, so the prints after it read the new copies.
/// </summary>
static class Program
{
    static isimYap isimPanel;
    static RectTransform enerjiBar;
    static Text saat;
    static gorevVarmi gorevIsareti;
    static haritaAc colHaritasi;
    static Image zorlukButonu;
    static butonlar butonlar;
    static benzinReklam reklam;
    static GoogleMobileAdsShower reklamlar;

    /// <summary>
    /// The new GameObject joins Engine.objects at once, so the next Engine.Frame starts the added
    /// component while its object is active.
    /// </summary>
    static T Add<T>(string name) where T : Component, new()
    {
        return new GameObject(name).AddComponent<T>();
    }

    /// <summary>
    /// Scales each channel to 0..255 and rounds to whole numbers, e.g. Color.red prints (255,0,0).
    /// </summary>
    static string Rgb(Color c) => $"({c.r * 255:0},{c.g * 255:0},{c.b * 255:0})";

    static void Show(string step, string screen)
    {
        Console.WriteLine($"[{SceneManager.GetActiveScene().name}] {step}: {screen}");
    }

    static string Energy() => $"energy {PlayerPrefs.GetInt("enerji")}, bar width {enerjiBar.sizeDelta.x}";
    static string Shown(GameObject o) => o.activeSelf ? "shown" : "hidden";
    static string Coins() => $"coins {PlayerPrefs.GetInt("Currency")}";

    // What the main menu scene holds, with its fields set as the scene sets them.
    static void MainMenu()
    {
        // Loading first ends the previous scene: OnDestroy runs on its behaviours, and its objects
        // and coroutines are dropped, so only what is built below takes part in the next frame.
        SceneManager.LoadScene("MainMenu");
        isimPanel = Add<isimYap>("IsimPanel");
        isimPanel.isim = Add<InputField>("IsimGir");
        GameObject bar = new GameObject("EnerjiBar");
        bar.AddComponent<enerji>();
        bar.AddComponent<Image>();
        // Added last, the RectTransform replaces the plain Transform; 200 is the full width, and
        // the tests expect the bar at 200 * energy / 5.
        enerjiBar = bar.AddComponent<RectTransform>();
        enerjiBar.sizeDelta = new Vector2(200, 20);
        saat = Add<Text>("Saat");
        saat.gameObject.AddComponent<batery>();
        gorevIsareti = Add<gorevVarmi>("GorevIsareti");
        colHaritasi = Add<haritaAc>("ColHaritasi");
        colHaritasi.harita = "Col";
        butonRenk zorluk = Add<butonRenk>("GorevZorlugu");
        // Compared with the selected car's maxspeed to colour the button; the tests expect
        // (225,135,0) for 150 against a 120 car.
        zorluk.zorluk = 150;
        zorlukButonu = zorluk.gameObject.AddComponent<Image>();
        butonlar = Add<butonlar>("Butonlar");
        butonlar.enerjiyok = new GameObject("EnerjiYok");
        butonlar.enerjiyok.SetActive(false);
        reklam = Add<benzinReklam>("ReklamIzle");
        reklam.gameObject.AddComponent<Button>();
        Add<adsbanner>("UstBanner");
        reklamlar = Add<GoogleMobileAdsShower>("Reklamlar");
        reklamlar.bannerID = "ca-app-pub-0000000000000000/1111111111";
        // One short frame runs Start on each new behaviour and then Update, so the scripts read
        // the prefs as they stand now.
        Engine.Frame(0.02f);
    }

    static void Drag(TouchCamera kamera, string step, float x, float y, float dx, float dy)
    {
        Engine.touches = new[] { new Touch { position = new Vector2(x, y), phase = TouchPhase.Began } };
        Engine.Frame(0.02f);
        Engine.touches = new[] { new Touch { position = new Vector2(x + dx, y + dy), phase = TouchPhase.Moved } };
        Engine.Frame(0.02f);
        Engine.touches = new Touch[0];
        Engine.Frame(0.02f);
        Vector3 p = kamera.transform.position;
        Show(step, $"camera at ({p.x}, {p.y}, {p.z})");
    }

    static void Main()
    {
        // The car assets, as the game's assets fill them.
        foreach (float maxspeed in new[] { 130f, 160f })
        {
            // List order sets the car index: 0 is the 130 car, 1 the 160 car.
            GameObject car = new GameObject("Araba");
            car.AddComponent<RCC_CarControllerV3>().maxspeed = maxspeed;
            // The list is static and survives LoadScene; the car objects leave Engine.objects at
            // the first scene change, but the list still holds them, so their maxspeed stays
            // readable.
            HR_PlayerCars.Instance.cars.Add(new HR_PlayerCars.Cars { playerCar = car });
        }

        MainMenu();
        Show("first run", $"name panel {Shown(isimPanel.gameObject)}, car {PlayerPrefs.GetInt("SelectedPlayerCarIndex")}, {Energy()}, clock {saat.text}");
        Show("mission marker", Shown(gorevIsareti.gameObject));
        Show("difficulty 150 against car 0 (130)", "button " + Rgb(zorlukButonu.color));

        isimPanel.isim.text = "Ayşe";
        // yap stores the id and loads MainMenu itself, which drops this panel; MainMenu() then
        // builds the scene again, so the new panel can hide itself.
        isimPanel.yap();
        MainMenu();
        Show("name typed", $"id {PlayerPrefs.GetString("id")}, name panel {Shown(isimPanel.gameObject)}");

        // With 0 coins this first buy does nothing; the tests show coins are spent only when they
        // suffice.
        colHaritasi.satinAl(500);
        Show("buy map Col for 500", $"{Coins()}, map button {Shown(colHaritasi.gameObject)}");
        // In the tests a finished ad for coins pays 150, so four give 600 and the second buy
        // leaves 100; these ads finish because benzinReklam's Start ran in MainMenu's frame, while
        // an ad shown before any frame fails.
        for (int i = 0; i < 4; i++)
        {
            reklam.ShowAd("para");
        }
        Show("four ads watched for coins", Coins());
        colHaritasi.satinAl(500);
        Show("buy map Col for 500", $"{Coins()}, map button {Shown(colHaritasi.gameObject)}");

        GameObject ayarlar = new GameObject("Ayarlar");
        ayarlar.SetActive(false);
        // aktifDeaktif flips the object, so the hidden settings panel shows; prefAcKapa then flips
        // ses from 0 to 1.
        butonlar.aktifDeaktif(ayarlar);
        butonlar.prefAcKapa("ses");
        Show("settings and sound pressed", $"settings {Shown(ayarlar)}, ses {PlayerPrefs.GetInt("ses")}");
        butonlar.Rate();
        reklamlar.ShowBanner();
        reklamlar.HideAds();

        // The mission board stores the mission, and the player picks car 1.
        PlayerPrefs.SetString("sehir", "İSTANBUL");
        PlayerPrefs.SetString("iklim", "KIŞ");
        PlayerPrefs.SetString("gorevTur", "zaman");
        PlayerPrefs.SetString("gorevIstenen", "1000");
        PlayerPrefs.SetString("gorevGelir", "300");
        PlayerPrefs.SetString("gorevZaman", "3");
        PlayerPrefs.SetInt("SelectedPlayerCarIndex", 1);
        MainMenu();
        Show("mission stored", $"mission marker {Shown(gorevIsareti.gameObject)}, difficulty 150 against car 1 (160): button {Rgb(zorlukButonu.color)}");

        // Spends one energy and loads the highway scene chosen by iklim; the objects below are
        // built into that scene.
        butonlar.kariyerScene();
        Show("mission started", $"energy {PlayerPrefs.GetInt("enerji")}");

        // What the winter highway holds.
        countdown sayac = Add<countdown>("Sayac");
        Text sure = Add<Text>("Sure"), sonuc = Add<Text>("Sonuc");
        sayac.yazi = sure.gameObject;
        sayac.yazi2 = sonuc.gameObject;
        TouchCamera kamera = Add<TouchCamera>("Main Camera");
        kamera.gameObject.AddComponent<UnityEngine.Camera>();
        kamera.transform.position = new Vector3(0, 30, -10);
        kamera.anaPos = new GameObject("AnaPos");
        // Edit drags move the camera only when they begin on an object with this exact name.
        BoxCollider kup = Add<BoxCollider>("Cube (2)");
        kup.size = new Vector3(100, 100, 1);
        kup.transform.position = new Vector3(300, 300, 0);
        // Seen from a camera at z -10, the ground lies behind the cube (z 5 against 0), so a touch
        // at (300, 300) hits the cube, and one at (700, 700) hits only the ground, since the cube
        // spans 250 to 350.
        BoxCollider zemin = Add<BoxCollider>("Zemin");
        zemin.size = new Vector3(2000, 2000, 1);
        zemin.transform.position = new Vector3(0, 0, 5);
        butonlar yol = Add<butonlar>("YolButonlar");
        Engine.Frame(1);
        Show("one second", $"countdown {sure.text}");
        // Sets the time scale to 0, so the next two frames get deltaTime 0 and the countdown
        // stands still; the second call sets it back to 1.
        yol.durdurDevam();
        Engine.Frame(1);
        Engine.Frame(1);
        Show("paused for two seconds", $"countdown {sure.text}");
        yol.durdurDevam();

        Drag(kamera, "drag 100 px right, 40 px up", 100, 100, 100, 40);
        // Turns the duzenle pref on for the next two drags; the call after them turns it off.
        yol.prefAcKapa("duzenle");
        Drag(kamera, "edit mode, drag from the cube 20 px right and up", 300, 300, 20, 20);
        Drag(kamera, "edit mode, drag begun on the ground", 700, 700, 20, 20);
        yol.prefAcKapa("duzenle");

        // Eight more seconds run the countdown out; at 0 the result text turns to the failure
        // message in red.
        for (int i = 0; i < 8; i++)
        {
            Engine.Frame(1);
        }
        Show("time ran out", $"countdown {sure.text}, {sonuc.text} in {Rgb(sonuc.color)}");

        // The highway stores the finished mission; the career scene pays it.
        PlayerPrefs.SetString("gorev-İSTANBUL", "1");
        yol.sceneAc("kariyer");
        kariyerGorevSon son = Add<kariyerGorevSon>("GorevSon");
        son.kazanilan = Add<Text>("Kazanilan").gameObject;
        son.sehir = Add<Text>("Sehir").gameObject;
        son.iklim = Add<Text>("Iklim").gameObject;
        Add<GoogleMobileAdsShower>("Reklamlar");
        Engine.Frame(0.02f);
        Show("mission paid", $"earned {son.kazanilan.GetComponent<Text>().text} in {son.sehir.GetComponent<Text>().text}, {son.iklim.GetComponent<Text>().text}; {Coins()}, mission city \"{PlayerPrefs.GetString("sehir")}\"");

        MainMenu();
        Show("back in the menu", $"mission marker {Shown(gorevIsareti.gameObject)}, {Energy()}");
        // Each pass spends one energy and loads another scene, so MainMenu rebuilds the buttons
        // before the next press; the loop stops at 0.
        while (PlayerPrefs.GetInt("enerji") > 0)
        {
            butonlar.kariyerScene();
            MainMenu();
        }
        // With 0 energy the scene stays as it is and the no-energy panel shows.
        butonlar.kariyerScene();
        Show("mission started with no energy", $"no-energy panel {Shown(butonlar.enerjiyok)}");
        // A finished fuel ad gives one energy, capped at 5 in the tests.
        reklam.ShowAd("benzin");
        Show("ad watched for energy", $"energy {PlayerPrefs.GetInt("enerji")}");

        // delpleter wipes every saved key in its Start, so id reads empty and the counts read 0.
        butonlar.sceneAc("Sifirla");
        Add<delpleter>("Sil");
        Engine.Frame(0.02f);
        Show("reset", $"id \"{PlayerPrefs.GetString("id")}\", {Coins()}, map Col {PlayerPrefs.GetInt("harita_Col")}");
    }
}
