/*
 * Keeps the player's lasting progress and settings on one MonoBehaviour that stores itself in a
 * static field, and mirrors them to a single binary file under Application.persistentDataPath.
 * Awake runs Load, which copies a deserialized PlayerData into the public fields. save does the
 * reverse: it builds a fresh PlayerData and overwrites the file. Ship loadouts pass through
 * private per-slot integers between the CustomShip objects and PlayerData, so only slotA and slotB
 * of each ship are stored; their other constructor values come from the field initializers on
 * every run. Other scripts read and change the fields through _Instance and must call save for
 * changes to reach disk.
 */
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using System.IO;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public class PlayerStats : MonoBehaviour
{
    /// <summary>
    /// Set by the first PlayerStats to run Awake; later copies destroy their GameObject and leave
    /// this reference unchanged.
    /// </summary>
    public static PlayerStats _Instance = null;
    public float MaxScore;
    public float Currency;
    public int CurrentPlayer;
    [Header("Characters")]
    public bool SecondCharacter;
    public bool ThirdCharacter;
    public bool FourtCharacter;
    public bool FifthChracter;
    public bool SixtCharacter;
    public bool SeventhCharacter;
    public bool EightCharacter;
    public bool NinthCharacter;
    public bool TenthCharacter;
    public bool EleventhCharacter;
    public bool TwelfhtCharacter;
    public bool IntroSeen;
    [Header("Difficulties")]
    public int Difficulty;
    public bool NormalDifficultyUnlocked;
    public bool HardDifficultyUnlocked;
    [Header("Controls")]
    public bool SwipeEnabled = true;
    [Header("Gameplay Settings")]
    public bool Vibrate;
    public float SensitivityMultiplier;
    [Header("Player progress")]
    public int PlayerRank;
    /// <summary>
    /// Stays 1000 when no save file exists; Awake puts 1000 back if a loaded file stored 0.
    /// </summary>
    public float requiredExp = 1000;
    public float exp;
    [Header("Ammo")]
    public int CurrentStartingWeapon;
    public int DoubleShots;
    public int ExpansiveShots;
    public int HeavyShots;
    [Header("Ship data")]
    public CustomShip ship1 = new CustomShip(0,0,0,CustomShip.SlotType.none,CustomShip.SlotType.none);
    public CustomShip ship2 = new CustomShip(1, 0, 0, CustomShip.SlotType.Common, CustomShip.SlotType.none);
    public CustomShip ship3 = new CustomShip(2, 0,0, CustomShip.SlotType.Common, CustomShip.SlotType.Common);
    public CustomShip ship4 = new CustomShip(1, 0, 0, CustomShip.SlotType.Unique, CustomShip.SlotType.none);
    public CustomShip ship5 = new CustomShip(2, 0, 0, CustomShip.SlotType.Unique, CustomShip.SlotType.Common);
    public CustomShip ship6 = new CustomShip(2, 0, 0, CustomShip.SlotType.Unique, CustomShip.SlotType.Unique);
    /// <summary>
    /// Staging copies of the ship slots, written by both save and Load on the way between
    /// CustomShip and PlayerData.
    /// </summary>
    private int ship1slotA;
    private int ship1slotB;
    private int ship2slotA;
    private int ship2slotB;
    private int ship3slotA;
    private int ship3slotB;
    private int ship4slotA;
    private int ship4slotB;
    private int ship5slotA;
    private int ship5slotB;
    private int ship6slotA;
    private int ship6slotB;
    /// <summary>
    /// Fifty entries only by default: Load replaces the reference with the array the file held, so
    /// its length follows the saved data. save puts this same array object into PlayerData, not a
    /// copy.
    /// </summary>
    public int[] PurchasedCores = new int[50];
    public string BundleID;
    public bool TutorialSeen;

    void Awake()
    {
        SwipeEnabled = true;
        if (_Instance == null)
        {
            _Instance = this;
        }
        else if (_Instance != null && _Instance != this)
        {
            Destroy(this.gameObject);
        }

        // Load runs before the requiredExp check below, so the check sees the value from the file.
        // With no file, the initializer's 1000 survives and nothing is written here.
        Load();

        // A file that stored requiredExp as 0 would leave the threshold at zero. It is reset to
        // 1000 and written back at once, so the next Load reads 1000.
        if(requiredExp == 0)
        {
            requiredExp = 1000;
            save();
        }
    }
    void Start()
    {
        // Keeps the device screen from dimming or locking while the game runs.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
    }

    // Update is called once per frame
    void Update()
    {
        // Pressing Space writes the current state to disk at any moment, in addition to any save
        // calls from other scripts.
        if (Input.GetKeyDown(KeyCode.Space))
        {
            save();
        }
    }

    /// <summary>
    /// Only updates memory; the new score reaches the file on the next save call.
    /// </summary>
    public void SetMaxScore(float NewMaxScore)
    {
        MaxScore = NewMaxScore;
    }

    public void save()
    {
        // Each call creates or truncates the file and writes one whole PlayerData object, with no
        // merge with earlier contents.
        BinaryFormatter bf = new BinaryFormatter();
        // The file name must match the one in Load, or saved progress will not be found on the
        // next start.
        FileStream file = File.Create(Application.persistentDataPath + "/PayerData5.dat");
        PlayerData data = new PlayerData();
        data.maxScore = MaxScore;
        data.Currency = Currency;
        data.CurrentPlayer = CurrentPlayer;
        data.Difficulty = Difficulty;

        //Characters
        data._SecondCharacter = SecondCharacter;
        data._ThirdCharacter = ThirdCharacter;
        data._FourtCharacter = FourtCharacter;
        data._FifthChracter = FifthChracter;
        data._SixtCharacter = SixtCharacter;
        data._SeventhCharacter = SeventhCharacter;
        data._EightCharacter = EightCharacter;
        data._NinthCharacter = NinthCharacter;
        data._TenthCharacter = TenthCharacter;
        data._EleventhCharacter = EleventhCharacter;
        data._TwelfhtCharacter = TwelfhtCharacter;

        //Controls
        data.SwipeEnabled = SwipeEnabled;
        data._IntroSeen = IntroSeen;

        //Difficulties
        data.NormalUnlocked = NormalDifficultyUnlocked;
        data.HardUnlocked = HardDifficultyUnlocked;

        //Gameplay Settings
        data.Vibrate = Vibrate;
        data.Sensitivity = SensitivityMultiplier;

        data.rank = PlayerRank;
        data.exp = exp;
        data.requiredExp = requiredExp;

        // Ship slots are copied into the private fields first and from there into PlayerData; Load
        // follows the same path backwards.
        ship1slotA = ship1.slotA;
        ship1slotB = ship1.slotB;

        ship2slotA = ship2.slotA;
        ship2slotB = ship2.slotB;

        ship3slotA = ship3.slotA;
        ship3slotB = ship3.slotB;

        ship4slotA = ship4.slotA;
        ship4slotB = ship4.slotB;

        ship5slotA = ship5.slotA;
        ship5slotB = ship5.slotB;

        ship6slotA = ship6.slotA;
        ship6slotB = ship6.slotB;

        data.p_ship1slotA = ship1slotA;
        data.p_ship1slotB = ship1slotB;

        data.p_ship2slotA = ship2slotA;
        data.p_ship2slotB = ship2slotB;

        data.p_ship3slotA = ship3slotA;
        data.p_ship3slotB = ship3slotB;


        data.p_ship4slotA = ship4slotA;
        data.p_ship4slotB = ship4slotB;


        data.p_ship5slotA = ship5slotA;
        data.p_ship5slotB = ship5slotB;

        data.p_ship6slotA = ship6slotA;
        data.p_ship6slotB = ship6slotB;

        data.p_PurchasedCores = PurchasedCores;

        data.s_startingWeapon = CurrentStartingWeapon;
        data.s_DoublesShots = DoubleShots;
        data.s_ExpansiveShots = ExpansiveShots;
        data.s_HeavyShots = HeavyShots;

        data.s_BundleID = BundleID;
        data.t_tutotrialSeen = TutorialSeen;


        bf.Serialize(file, data);
        file.Close();
    }

    public void Load()
    { 
        // With no file, every field keeps its Inspector or initializer value, such as requiredExp
        // 1000 and the default ship slots.
        if(File.Exists(Application.persistentDataPath + "/PayerData5.dat"))
        {
            BinaryFormatter bf = new BinaryFormatter();
            // The binder limits which type names the stream may name. Any other type makes
            // Deserialize throw, and since nothing here catches it, the exception leaves Load and
            // Awake.
            bf.Binder = new PlayerDataBinder();
            using FileStream file = File.Open(Application.persistentDataPath + "/PayerData5.dat", FileMode.Open);
            PlayerData data;

            // The cast succeeds only when the stream's root object is a PlayerData.
            data = (PlayerData)bf.Deserialize(file);
            file.Close();

            MaxScore = data.maxScore;
            Currency = data.Currency;
            CurrentPlayer = data.CurrentPlayer;

            SecondCharacter = data._SecondCharacter;
            ThirdCharacter = data._ThirdCharacter;
            FourtCharacter = data._FourtCharacter;
            FifthChracter = data._FifthChracter;
            SixtCharacter = data._SixtCharacter;
            SeventhCharacter = data._SeventhCharacter;
            EightCharacter = data._EightCharacter;
            NinthCharacter = data._NinthCharacter;
            TenthCharacter = data._TenthCharacter;
            EleventhCharacter = data._EleventhCharacter;
            TwelfhtCharacter = data._TwelfhtCharacter;

            IntroSeen = data._IntroSeen;

            // Replaces the true set at the start of Awake with the stored choice.
            SwipeEnabled = data.SwipeEnabled;

            Difficulty = data.Difficulty;
            HardDifficultyUnlocked = data.HardUnlocked;
            NormalDifficultyUnlocked = data.NormalUnlocked;

            Vibrate = data.Vibrate;
            SensitivityMultiplier = data.Sensitivity;

            PlayerRank = data.rank;
            requiredExp = data.requiredExp;
            exp = data.exp;

            ship1slotA = data.p_ship1slotA;
            ship1slotB = data.p_ship1slotB;

            ship2slotA = data.p_ship2slotA;
            ship2slotB = data.p_ship2slotB;

            ship3slotA = data.p_ship3slotA;
            ship3slotB = data.p_ship3slotB;

            ship4slotA = data.p_ship4slotA;
            ship4slotB = data.p_ship4slotB;

            ship5slotA = data.p_ship5slotA;
            ship5slotB = data.p_ship5slotB;

            ship6slotA = data.p_ship6slotA;
            ship6slotB = data.p_ship6slotB;

            // Only the two slot numbers of each ship are restored, and the existing CustomShip
            // objects are kept.
            ship1.slotA = ship1slotA;
            ship1.slotB = ship1slotB;

            ship2.slotA = ship2slotA;
            ship2.slotB = ship2slotB;

            ship3.slotA = ship3slotA;
            ship3.slotB = ship3slotB;

            ship4.slotA = ship4slotA;
            ship4.slotB = ship4slotB;

            ship5.slotA = ship5slotA;
            ship5.slotB = ship5slotB;

            ship6.slotA = ship6slotA;
            ship6.slotB = ship6slotB;

            TutorialSeen = data.t_tutotrialSeen;
            BundleID = data.s_BundleID;

            CurrentStartingWeapon=data.s_startingWeapon;
            DoubleShots=data.s_DoublesShots;
            ExpansiveShots=data.s_ExpansiveShots;
            HeavyShots=data.s_HeavyShots;

            PurchasedCores = data.p_PurchasedCores;

        }
    }

    // Only the save-data types may be materialised from the save file.
    private sealed class PlayerDataBinder : SerializationBinder
    {
        /// <summary>
        /// Called by the formatter for each type name it meets in the stream. The match uses the
        /// full type name alone, and assemblyName is ignored. Example: a stream naming
        /// PlayerStats+PlayerData maps to PlayerData, and one naming System.Int32[] maps to int[].
        /// </summary>
        public override System.Type BindToType(string assemblyName, string typeName)
        {
            if (typeName == typeof(PlayerData).FullName)
            {
                return typeof(PlayerData);
            }
            if (typeName == typeof(int[]).FullName)
            {
                return typeof(int[]);
            }
            throw new SerializationException("Unexpected type in save data: " + typeName);
        }
    }

    /// <summary>
    /// The field names make up the stored layout, so renaming, removing or retyping a field changes
    /// how older files map onto this class. Every field must stay serializable for save to succeed.
    /// </summary>
    [System.Serializable]
    public class PlayerData
    {
        public float maxScore;
        public float Currency;
        public int CurrentPlayer;
        public bool _SecondCharacter;
        public bool _ThirdCharacter;
        public bool _FourtCharacter;
        public bool _FifthChracter;
        public bool _SixtCharacter;
        public bool _SeventhCharacter;
        public bool _EightCharacter;
        public bool _NinthCharacter;
        public bool _TenthCharacter;
        public bool _EleventhCharacter;
        public bool _TwelfhtCharacter;
        public bool _IntroSeen;
        public bool SwipeEnabled ;
        public bool Vibrate;
        public int Difficulty;
        public bool NormalUnlocked;
        public bool HardUnlocked;
        public float Sensitivity;
        public int rank;
        public float requiredExp;
        public float exp;
        public int p_ship1slotA;
        public int p_ship1slotB;
        public int p_ship2slotA;
        public int p_ship2slotB;
        public int p_ship3slotA;
        public int p_ship3slotB;
        public int p_ship4slotA;
        public int p_ship4slotB;
        public int p_ship5slotA;
        public int p_ship5slotB;
        public int p_ship6slotA;
        public int p_ship6slotB;
        public int s_startingWeapon;
        public int s_DoublesShots;
        public int s_ExpansiveShots;
        public int s_HeavyShots;
        public string s_BundleID;
        public bool t_tutotrialSeen;
        /// <summary>
        /// Default length only; after Load, the array comes from the file.
        /// </summary>
        public int[] p_PurchasedCores=new int[50];

    }
}
