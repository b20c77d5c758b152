/*
 * Tests how PlayerStats saves and loads its binary save file. The file is in
 * Application.persistentDataPath, and Scene's constructor gives each test a fresh folder through
 * Host.Reset. Covered cases are saving on the Space key and loading in the next scene, refusing a
 * file of another type, turning a saved requiredExp of 0 into 1000, and allowing only one
 * PlayerStats.
 */
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class SaveTests : Scene
{
    /// <summary>
    /// The file name is written as the game uses it; the test that plants a foreign file needs this
    /// exact path.
    /// </summary>
    string SaveFile => Application.persistentDataPath + "/PayerData5.dat";

    [Fact]
    public void SpaceSavesProgressThatTheNextSceneLoads()
    {
        var stats = Stats();
        stats.Currency = 250;
        stats.PlayerRank = 2;
        stats.ship3.slotA = 4;
        stats.PurchasedCores[4] = 1;
        stats.BundleID = "b1";
        stats.SeventhCharacter = true;
        // Pressing Space and then stepping is what triggers the save in this test.
        Host.PressKey(KeyCode.Space);
        Host.Step();

        PlayerStats loaded = null;
        // A new PlayerStats is created as the next scene loads, standing for the one the scene
        // holds; its loaded values prove what was saved.
        SceneManager.sceneLoaded += scene => loaded = Stats();
        SceneManager.LoadScene("Menu");
        Host.Step();

        // The new object, not the old one, becomes the shared instance.
        Assert.NotSame(stats, loaded);
        Assert.Same(loaded, PlayerStats._Instance);
        Assert.Equal(250, loaded.Currency);
        Assert.Equal(2, loaded.PlayerRank);
        Assert.Equal(4, loaded.ship3.slotA);
        Assert.Equal(1, loaded.PurchasedCores[4]);
        Assert.Equal("b1", loaded.BundleID);
        Assert.True(loaded.SeventhCharacter);
    }

    [Fact]
    public void LoadRefusesAFileHoldingAnotherType()
    {
        var stats = Stats();
#pragma warning disable SYSLIB0011
        using (var file = File.Create(SaveFile)) new BinaryFormatter().Serialize(file, new System.Collections.Hashtable());
#pragma warning restore SYSLIB0011
        Assert.Throws<SerializationException>(() => stats.Load());
    }

    [Fact]
    public void ASavedRequiredExpOfZeroComesBackAsThousandAndIsWrittenBack()
    {
        var stats = Stats();
        stats.requiredExp = 0;
        stats.save();
        // Unity destroys objects at the end of the frame, so the step is needed before the second
        // PlayerStats is created.
        Object.Destroy(stats.gameObject);
        Host.Step();

        var loaded = Stats();
        Assert.Equal(1000, loaded.requiredExp);
        // Setting 5 and loading again still gives 1000, so the 1000 was written back to the file,
        // not just set in memory.
        loaded.requiredExp = 5;
        loaded.Load();
        Assert.Equal(1000, loaded.requiredExp);
    }

    [Fact]
    public void ASecondPlayerStatsDestroysItsOwnObject()
    {
        var first = Stats();
        var second = Stats();
        Host.Step();
        // A destroyed Unity object converts to false. The first object survives and the second one
        // is removed, keeping the first as the instance.
        Assert.True(first);
        Assert.False(second);
        Assert.Same(first, PlayerStats._Instance);
    }
}
