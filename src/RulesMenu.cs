/*
 * Keeps the match rules edited through a menu of Unity dropdowns in three layers: public live
 * fields read elsewhere, private staged copies that the menu edits, and per-type arrays of
 * dropdown indices that let the shared stat dropdowns redisplay each unit type. Dropdown handlers
 * parse the selected option's text or index and write only the staged layer. Preset methods put
 * dropdowns on fixed indices, some scaled by DataBase.dataBaseScript.gameDifficulty, and replay
 * the per-type indices through the same handlers. On the server, ApplyRulesData copies the staged
 * layer into the live fields and resets the round through other managers. After start-up polling
 * succeeds, the host resends the rules to clients every second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Awake assigns the static singleton, so when several instances exist the last one to wake is the
/// one others reach. Most settings have a live public field and a staged private Temp field.
/// Per-type stats also have a private Value array that holds dropdown indices rather than stat
/// values.
/// </summary>
public class RulesMenu : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake, which runs before any Start, so other components can use it from their
    /// own Start. It stays null until an instance has woken.
    /// </summary>
    public static RulesMenu singleton = null;

    /// <summary>
    /// Each of these dropdowns is read in one of two ways: by its selected index, or by the integer
    /// text of its selected option. presetDD's index is mapped to a Preset in ChangePreset.
    /// </summary>
    public Dropdown presetDD;
    public Dropdown timeDD;
    public Dropdown infectionDD;

    /// <summary>
    /// Global rule dropdowns that the preset methods move by index. Their staged values change
    /// through the Change handlers below. No preset method calls those handlers directly for these
    /// dropdowns.
    /// </summary>
    public Dropdown spawnLocDD;
    public Dropdown maxUnitsAmountDD;
    public Dropdown victoryTriggerDD;
    public Dropdown defeatTriggerDD;
    public Dropdown timeoverDD;
    public Dropdown weaponSpawnDD;
    public Dropdown freeSpawnUnitDD;
    public Dropdown showHpDD;
    public Dropdown weightGrowDD;
    public Dropdown difficultyDD;

    /// <summary>
    /// Zombie wave settings. Each handler parses the selected option's text as an integer.
    /// </summary>
    public Dropdown zbStartTimeDD;
    public Dropdown zbTotalAmountDD;
    public Dropdown zbAmountPerWaveDD;
    public Dropdown zbSpawnRateDD;

    /// <summary>
    /// Human wave settings, parsed the same way as the zombie ones above.
    /// </summary>
    public Dropdown huStartTimeDD;
    public Dropdown huTotalAmountDD;
    public Dropdown huAmountPerWaveDD;
    public Dropdown huSpawnRateDD;

    /// <summary>
    /// zbTypeDD picks which zombie type the stat dropdowns below show and edit. All zbTypeAmount
    /// types share one set of stat dropdowns, and ChangeZombieType reloads them from the per-type
    /// Value arrays whenever the type changes.
    /// </summary>
    public Dropdown zbTypeDD;
    public Dropdown zbHpDD;
    public Dropdown zbDamageDD;
    public Dropdown zbSpeedDD;
    public Dropdown zbStrengthDD;
    public Dropdown zbRewardDD;
    public Dropdown zbSpecificityDD;
    public Dropdown zbAggressionDD;
    public Dropdown zbAmountDD;
    public Dropdown zbSpawnProbDD;

    /// <summary>
    /// Human counterpart of the zombie block. huTypeDD selects the type, and ChangeHumanType
    /// reloads these shared stat dropdowns from the hu*Value arrays.
    /// </summary>
    public Dropdown huTypeDD;
    public Dropdown huWeaponDD;
    public Dropdown huWeaponSecDD;
    public Dropdown huResistanceDD;
    public Dropdown huSpecificityDD;
    public Dropdown huAiBehaviourDD;
    public Dropdown huAmountDD;
    public Dropdown huSpawnProbDD;

    /// <summary>
    /// The numeric values match presetDD's option indices, because ChangePreset maps index 0 to 4
    /// onto these entries one to one. The dropdown options and this enum have to stay in the same
    /// order.
    /// </summary>
    public enum Preset
    {
        CheckPoint = 0,
        Survival   = 1,
        Infection  = 2,
        Hunt       = 3,
        Sandbox    = 4,
    }
    /// <summary>
    /// Unlike the other live rules, preset is written straight away by ChangePreset instead of
    /// waiting for ApplyRulesData. It records which table last filled the menu.
    /// </summary>
    [HideInInspector]
    public Preset preset;
    /// <summary>
    /// Held in seconds. ChangeTime multiplies the selected minutes by 60, and Start sets the
    /// default to 300.
    /// </summary>
    [HideInInspector]
    public int time;
    /// <summary>
    /// One of four live values, with timeover, showHp and weightGrow, that ResetRound and
    /// SyncRulesData pass to clients through CallRpcSyncRulesData.
    /// </summary>
    [HideInInspector]
    public bool infection;

    /// <summary>
    /// ChangeVictoryTrigger maps dropdown index 1 to ZbWipedOut, 2 to HuCaptured and 3 to
    /// HuEvacuated, so each value equals its dropdown index minus one. Index 0 means no victory
    /// trigger.
    /// </summary>
    public enum VictoryT
    {
        ZbWipedOut  = 0,
        HuCaptured  = 1,
        HuEvacuated = 2,
    }
    /// <summary>
    /// The only defeat condition. ChangeDefeatTrigger stages it for dropdown index 1 and stages an
    /// empty list for index 0.
    /// </summary>
    public enum DefeatT
    {
        HuWipedOut  = 0,
    }
    /// <summary>
    /// Stored as the raw dropdown index. No option text is parsed for it.
    /// </summary>
    [HideInInspector]
    public int spawnLoc;
    [HideInInspector]
    public int maxUnitsAmount;
    /// <summary>
    /// ApplyRulesData refills this list from the staged list instead of sharing that list, so menu
    /// edits do not show here until applied. IsCheckPointMode and IsEvacuationMode scan it, and
    /// ResetRound builds mode-specific objects from it.
    /// </summary>
    [HideInInspector]
    public List<VictoryT> victoryTrigger;
    [HideInInspector]
    public List<DefeatT> defeatTrigger;
    /// <summary>
    /// Holds the timeover dropdown index cast to byte. An index above 255 would wrap.
    /// </summary>
    [HideInInspector]
    public byte timeover;
    [HideInInspector]
    public int weaponSpawn;
    [HideInInspector]
    public bool freeSpawnUnit;
    [HideInInspector]
    public bool showHp;
    [HideInInspector]
    public int weightGrow;
    /// <summary>
    /// A fraction built from a percentage option: ChangeDifficulty turns option text 50 into 0.5.
    /// </summary>
    [HideInInspector]
    public float difficulty;
    [HideInInspector]
    public int zbStartTime;
    [HideInInspector]
    public int zbTotalAmount;
    [HideInInspector]
    public int zbAmountPerWave;
    [HideInInspector]
    public int zbSpawnRate;
    [HideInInspector]
    public int huStartTime;
    [HideInInspector]
    public int huTotalAmount;
    [HideInInspector]
    public int huAmountPerWave;
    [HideInInspector]
    public int huSpawnRate;
    /// <summary>
    /// The zombie type that the per-type handlers write to. Every zombie stat handler indexes its
    /// arrays with it, so it must lie between 0 and zbTypeAmount - 1 before any of them runs.
    /// </summary>
    [HideInInspector]
    public int zbType;
    /// <summary>
    /// Live per-type zombie stats, one slot per type. Start allocates them with zbTypeAmount
    /// entries and they start at zero. ApplyRulesData fills them element by element from the staged
    /// arrays.
    /// </summary>
    [HideInInspector]
    public int[]  zbHp;
    [HideInInspector]
    public int[]  zbDamage;
    [HideInInspector]
    public int[]  zbSpeed;
    [HideInInspector]
    public int[]  zbStrength;
    [HideInInspector]
    public int[]  zbReward;
    /// <summary>
    /// The byte arrays hold the selected dropdown index cast to byte, with no option text parsed.
    /// </summary>
    [HideInInspector]
    public byte[]  zbSpecificity;
    [HideInInspector]
    public byte[]  zbAggression;
    [HideInInspector]
    public int[]  zbAmount;
    [HideInInspector]
    public int[]  zbSpawnProb;
    /// <summary>
    /// The human type that the human stat handlers write to. Like zbType, it must lie between 0 and
    /// huTypeAmount - 1 whenever they run.
    /// </summary>
    [HideInInspector]
    public int huType;
    [HideInInspector]
    public int[]  huWeapon;
    [HideInInspector]
    public int[]  huWeaponSec;
    /// <summary>
    /// Resistance per human type, set to one tenth of the selected index, so index 5 gives 0.5.
    /// </summary>
    [HideInInspector]
    public float[]  huResistance;
    [HideInInspector]
    public byte[]  huSpecificity;
    [HideInInspector]
    public byte[]  huAiBehaviour;
    [HideInInspector]
    public int[]  huAmount;
    [HideInInspector]
    public int[]  huSpawnProb;

    /// <summary>
    /// The zombie type count, set to 5 in Start before any array is allocated. Every per-type array
    /// is sized with it and every loop runs to it, but the preset switches only handle cases 0 to
    /// 4. With a larger count, the presets would leave the extra slots untouched.
    /// </summary>
    [HideInInspector]
    public int zbTypeAmount;
    /// <summary>
    /// The human type count, with the same role and limit as zbTypeAmount.
    /// </summary>
    [HideInInspector]
    public int huTypeAmount;

    /// <summary>
    /// Staged rules that the menu handlers edit. None of them affects play until ApplyRulesData
    /// copies them into the live fields.
    /// </summary>
    private int timeTemp;
    private bool infectionTemp;
    private int spawnLocTemp;
    private int maxUnitsAmountTemp;
    /// <summary>
    /// Holds at most one entry, because ChangeVictoryTrigger clears it before each Add.
    /// </summary>
    private List<VictoryT> victoryTriggerTemp;
    private List<DefeatT> defeatTriggerTemp;
    private byte timeoverTemp;
    private int weaponSpawnTemp;
    private bool freeSpawnUnitTemp;
    private bool showHpTemp;
    private int weightGrowTemp;
    private float difficultyTemp;
    private int zbStartTimeTemp;
    private int zbTotalAmountTemp;
    private int zbAmountPerWaveTemp;
    private int zbSpawnRateTemp;
    private int huStartTimeTemp;
    private int huTotalAmountTemp;
    private int huAmountPerWaveTemp;
    private int huSpawnRateTemp;

    /// <summary>
    /// Staged zombie stats per type. Handlers write slot zbType, using the parsed option text or a
    /// value derived from the index.
    /// </summary>
    private int[] zbHpTemp;
    private int[] zbDamageTemp;
    private int[] zbSpeedTemp;
    private int[] zbStrengthTemp;
    private int[] zbRewardTemp;
    private byte[] zbSpecificityTemp;
    private byte[] zbAggressionTemp;
    private int[] zbAmountTemp;
    private int[] zbSpawnProbTemp;

    /// <summary>
    /// Staged human stats per type. Handlers write slot huType.
    /// </summary>
    private int[] huWeaponTemp;
    private int[] huWeaponSecTemp;
    private float[] huResistanceTemp;
    private byte[] huSpecificityTemp;
    private byte[] huAiBehaviourTemp;
    private int[] huAmountTemp;
    private int[] huSpawnProbTemp;


    /// <summary>
    /// Dropdown indices, not stat values, kept for each zombie type so the shared stat dropdowns
    /// can be restored when the type changes. Preset methods fill these first and then replay them
    /// through the handlers to produce the staged stats.
    /// </summary>
    private int[] zbHpValue;
    private int[] zbDamageValue;
    private int[] zbSpeedValue;
    private int[] zbStrengthValue;
    private int[] zbRewardValue;
    private int[] zbSpecificityValue;
    private int[] zbAggressionValue;
    private int[] zbAmountValue;
    private int[] zbSpawnProbValue;

    /// <summary>
    /// Human counterpart of the zombie index arrays. ChangeHumanType reads them and the preset
    /// methods fill them.
    /// </summary>
    private int[] huWeaponValue;
    private int[] huWeaponSecValue;
    /// <summary>
    /// Kept as an integer index even though the staged resistance derived from it is a float.
    /// </summary>
    private int[] huResistanceValue;
    private int[] huSpecificityValue;
    private int[] huAiBehaviourValue;
    private int[] huAmountValue;
    private int[] huSpawnProbValue;

    /// <summary>
    /// Only publishes the instance. All rule setup waits for Start.
    /// </summary>
    void Awake()
    {
        // Overwrites any earlier instance without a check.
        RulesMenu.singleton = this;
    }
    // Start is called before the first frame update
    void Start()
    {
        // default preset
        preset = Preset.CheckPoint;
        // default rules
        time                = 300;
        // time above is 300 seconds, the same value ChangeTime falls back to when parsing fails.
        // The total amounts and spawn rates below start at 1 and the start times and per-wave
        // amounts at 0, which matches their handlers' parse fallbacks.
        infection           = false;
        spawnLoc            = 0;
        // The default cap is 50. ChangeMaxUnitsAmount falls back to 20 when its option text does
        // not parse.
        maxUnitsAmount      = 50;
        // Both trigger lists start empty. Until the first ApplyRulesData, IsCheckPointMode and
        // IsEvacuationMode therefore return false and ResetRound would set up neither checkpoints
        // nor gates.
        victoryTrigger      = new List<VictoryT>();
        defeatTrigger       = new List<DefeatT>();
        timeover            = 0;
        weaponSpawn         = 0;
        freeSpawnUnit       = true;
        showHp              = false;
        weightGrow          = 0;
        difficulty          = 0.0f;
        zbStartTime         = 0;
        zbTotalAmount       = 1;
        zbAmountPerWave     = 0;
        zbSpawnRate         = 1;
        huStartTime         = 0;
        huTotalAmount       = 1;
        huAmountPerWave     = 0;
        huSpawnRate         = 1;

        // Set before any per-type allocation, because every array below is sized from these
        // counts.
        zbTypeAmount = 5;
        huTypeAmount = 5;
        zbType = 0;
        // The live per-type arrays start all zero. They get real values only when ApplyRulesData
        // copies the staged arrays into them.
        zbHp               = new int[zbTypeAmount];
        zbDamage           = new int[zbTypeAmount];
        zbSpeed            = new int[zbTypeAmount];
        zbStrength         = new int[zbTypeAmount];
        zbReward           = new int[zbTypeAmount];
        zbSpecificity       = new byte[zbTypeAmount];
        zbAggression       = new byte[zbTypeAmount];
        zbAmount           = new int[zbTypeAmount];
        zbSpawnProb        = new int[zbTypeAmount];

        huType = 0;
        huWeapon           = new int[huTypeAmount];
        huWeaponSec        = new int[huTypeAmount];
        huResistance       = new float[huTypeAmount];
        huSpecificity       = new byte[huTypeAmount];
        huAiBehaviour       = new byte[huTypeAmount];
        huAmount           = new int[huTypeAmount];
        huSpawnProb        = new int[huTypeAmount];


        // temp rules
        timeTemp                = time;
        // The staged scalars start equal to the live defaults, so applying before any menu edit or
        // preset reproduces these defaults.
        infectionTemp           = infection;
        spawnLocTemp            = spawnLoc;
        maxUnitsAmountTemp      = maxUnitsAmount;
        // New list objects, separate from the live lists, so clearing or adding in the menu
        // handlers cannot change the live triggers.
        victoryTriggerTemp      = new List<VictoryT>();
        defeatTriggerTemp       = new List<DefeatT>();
        timeoverTemp            = timeover;
        weaponSpawnTemp         = weaponSpawn;
        freeSpawnUnitTemp       = freeSpawnUnit;
        showHpTemp              = showHp;
        weightGrowTemp          = weightGrow;
        difficultyTemp          = difficulty;
        zbStartTimeTemp         = zbStartTime;
        zbTotalAmountTemp       = zbTotalAmount;
        zbAmountPerWaveTemp     = zbAmountPerWave;
        zbSpawnRateTemp         = zbSpawnRate;
        huStartTimeTemp         = huStartTime;
        huTotalAmountTemp       = huTotalAmount;
        huAmountPerWaveTemp     = huAmountPerWave;
        huSpawnRateTemp         = huSpawnRate;
        // The staged per-type arrays start at zero for every type. They hold parsed stats only
        // after a preset or the handlers have run for each type.
        zbHpTemp               = new int[zbTypeAmount];
        zbDamageTemp           = new int[zbTypeAmount];
        zbSpeedTemp            = new int[zbTypeAmount];
        zbStrengthTemp         = new int[zbTypeAmount];
        zbRewardTemp           = new int[zbTypeAmount];
        zbSpecificityTemp       = new byte[zbTypeAmount];
        zbAggressionTemp       = new byte[zbTypeAmount];
        zbAmountTemp           = new int[zbTypeAmount];
        zbSpawnProbTemp        = new int[zbTypeAmount];

       
        huWeaponTemp           = new int[huTypeAmount];
        huWeaponSecTemp        = new int[huTypeAmount];
        huResistanceTemp       = new float[huTypeAmount];
        huSpecificityTemp       = new byte[huTypeAmount];
        huAiBehaviourTemp       = new byte[huTypeAmount];
        huAmountTemp           = new int[huTypeAmount];
        huSpawnProbTemp        = new int[huTypeAmount];


        // Every remembered index starts at 0. Until a preset runs, switching type shows each stat
        // dropdown on its first option.
        zbHpValue              =  new int[zbTypeAmount];
        zbDamageValue          =  new int[zbTypeAmount];
        zbSpeedValue           =  new int[zbTypeAmount];
        zbStrengthValue        =  new int[zbTypeAmount];
        zbRewardValue          =  new int[zbTypeAmount];
        zbSpecificityValue     =  new int[zbTypeAmount];
        zbAggressionValue      =  new int[zbTypeAmount];
        zbAmountValue          =  new int[zbTypeAmount];
        zbSpawnProbValue       =  new int[zbTypeAmount];

        huWeaponValue          =  new int[huTypeAmount];
        huWeaponSecValue       =  new int[huTypeAmount];
        huResistanceValue      =  new int[huTypeAmount];
        huSpecificityValue     =  new int[huTypeAmount];
        huAiBehaviourValue     =  new int[huTypeAmount];
        huAmountValue          =  new int[huTypeAmount];
        huSpawnProbValue       =  new int[huTypeAmount];

        // A dedicated game server skips polling here and starts the same polling later through
        // GameServerInitialize. Every other instance calls Initialize every 0.1 seconds, the first
        // call after 0.1 seconds, until DataTemp reports allReady.
        if (!DataBase.dataBaseScript.gameServer)
        {
            InvokeRepeating("Initialize", 0.1f, 0.1f);
        }
    }

    // this function are use to change the rule for game
    public void ChangePreset(Dropdown dropDown)
    {
        // Maps presetDD's index to a Preset and fills the menu from that preset's table, using the
        // solo tables when soloMode is set. Apart from preset itself, only dropdowns and staged
        // fields change here, so play changes only after ApplyRulesData. An index outside 0 to 4
        // matches no case and leaves preset and the menu as they were.
        if (!DataBase.dataBaseScript.soloMode)
        {
            switch (dropDown.value)
            {
                // Multiplayer branch: each index selects the matching multiplayer table.
                case 0:
                    preset = Preset.CheckPoint;
                    SwitchToCheckPointPreset();
                    break;
                case 1:
                    preset = Preset.Survival;
                    SwitchToSurvivalPreset();
                    break;
                case 2:
                    preset = Preset.Infection;
                    SwitchToInfectionPreset();
                    break;
                case 3:
                    preset = Preset.Hunt;
                    SwitchToHuntPreset();
                    break;
                case 4:
                    preset = Preset.Sandbox;
                    SwitchToSandboxPreset();
                    break;
            }
        }
        else
        {
            // Single-player branch: the same indices select the solo tables.
            switch (dropDown.value)                 // single player
            {
                case 0:
                    preset = Preset.CheckPoint;
                    SwitchToCheckPointSoloPreset();
                    break;
                case 1:
                    preset = Preset.Survival;
                    SwitchToSurvivalSoloPreset();
                    break;
                case 2:
                    preset = Preset.Infection;
                    SwitchToInfectionSoloPreset();
                    break;
                case 3:
                    preset = Preset.Hunt;
                    SwitchToHuntSoloPreset();
                    break;
                // Sandbox has no solo table, so both branches call the same method.
                case 4:
                    preset = Preset.Sandbox;
                    SwitchToSandboxPreset();
                    break;
            }
        }
        
    }
    /// <summary>
    /// Reads the selected option's text as whole minutes and stages seconds: an option reading 5
    /// gives 300. The dropdown needs an option at its current index, or the options lookup throws.
    /// </summary>
    public void ChangeTime(Dropdown dropDown)
    {
        int result;
        bool success = System.Int32.TryParse(dropDown.options[dropDown.value].text, out result);
        if (success)
        {
            timeTemp = result * 60;
        }
        else
        {
            // If the text is not a plain integer, the staged time falls back to 300 seconds and an
            // error is logged.
            timeTemp =  300;
            Debug.LogError("Can't parse the string to int");
        }
    }
    /// <summary>
    /// Index 0 stages infection as off. Any other index stages it as on.
    /// </summary>
    public void ChangeInfection(Dropdown dropDown)
    {
        if (dropDown.value == 0)
        {
            infectionTemp = false;
        }
        else
        {
            infectionTemp = true;
        }
    }
    /// <summary>
    /// Stages the index itself, with no text parsed.
    /// </summary>
    public void ChangeSpawnLocation(Dropdown dropDown)
    {
        spawnLocTemp = dropDown.value;
    }
    /// <summary>
    /// Parses the option text as the unit cap. If parsing fails, the staged cap becomes 20 and an
    /// error is logged.
    /// </summary>
    public void ChangeMaxUnitsAmount(Dropdown dropDown)
    {
        int result;
        bool success = System.Int32.TryParse(dropDown.options[dropDown.value].text, out result);
        if (success)
        {
            maxUnitsAmountTemp = result;
        }
        else
        {
            maxUnitsAmountTemp = 20;
            Debug.LogError("Can't parse the string to int");
        }
    }
    /// <summary>
    /// Index 0 empties the staged list, and indices 1, 2 and 3 each leave it holding exactly one
    /// trigger. Any higher index leaves the list as it was. Because every branch clears first, the
    /// list never holds more than one entry, even though ApplyRulesData and the mode properties
    /// loop over it.
    /// </summary>
    public void ChangeVictoryTrigger(Dropdown dropDown)
    {
        if(dropDown.value == 0)
        {
            victoryTriggerTemp.Clear();
        }
        else if (dropDown.value == 1)
        {
            victoryTriggerTemp.Clear();
            victoryTriggerTemp.Add(VictoryT.ZbWipedOut);
        }
        else if (dropDown.value == 2)
        {
            victoryTriggerTemp.Clear();
            victoryTriggerTemp.Add(VictoryT.HuCaptured);
        }
        else if (dropDown.value == 3)
        {
            victoryTriggerTemp.Clear();
            victoryTriggerTemp.Add(VictoryT.HuEvacuated);
        }
    }
    /// <summary>
    /// Index 0 empties the staged defeat list and index 1 stages the single defeat condition. Any
    /// other index leaves the list unchanged.
    /// </summary>
    public void ChangeDefeatTrigger(Dropdown dropDown)
    {
        if(dropDown.value == 0)
        {
            defeatTriggerTemp.Clear();
        }
        else if (dropDown.value == 1)
        {
            defeatTriggerTemp.Clear();
            defeatTriggerTemp.Add(DefeatT.HuWipedOut);
        }
    }
    /// <summary>
    /// Stages the index cast to byte, matching the byte type of the live timeover field.
    /// </summary>
    public void ChangeTimeOverTrigger(Dropdown dropDown)
    {
        timeoverTemp = (byte)dropDown.value;
    }
    /// <summary>
    /// Stages the raw index. Presets use 0 for every solo table and 1 to 3 for the multiplayer
    /// ones.
    /// </summary>
    public void ChangeWeaponSpawn(Dropdown dropDown)
    {
        weaponSpawnTemp = dropDown.value;
    }
    /// <summary>
    /// The mapping is inverted: index 0 turns free spawning on and any other index turns it off.
    /// Every preset except Sandbox sets index 1, which stages false.
    /// </summary>
    public void ChangeFreeSpawnUnit(Dropdown dropDown)
    {
        if(dropDown.value == 0)
        {
            freeSpawnUnitTemp = true;
        }
        else
        {
            freeSpawnUnitTemp = false;
        }
    }
    /// <summary>
    /// Index 0 hides HP and any other index shows it. The infection and hunt tables pick index 1.
    /// </summary>
    public void ChangeShowHP(Dropdown dropDown)
    {
        if(dropDown.value == 0)
        {
            showHpTemp = false;
        }
        else
        {
            showHpTemp = true;
        }
    }
    /// <summary>
    /// Stages the raw index. It is one of the four values ResetRound sends to clients.
    /// </summary>
    public void ChangeWeightGrow(Dropdown dropDown)
    {
        weightGrowTemp = dropDown.value;
    }
    /// <summary>
    /// The option text is a whole percentage: 50 becomes 0.5 and 100 becomes 1.0. If parsing fails,
    /// 0 is staged.
    /// </summary>
    public void ChangeDifficulty(Dropdown dropDown)
    {
        int result;
        bool success = System.Int32.TryParse(dropDown.options[dropDown.value].text, out result);
        if (success)
        {
            difficultyTemp = result * 0.01f;
        }
        else
        {
            difficultyTemp = 0.0f;
            Debug.LogError("Can't parse the string to int");
        }
    }
    /// <summary>
    /// The wave handlers from here on share one pattern. Each parses the selected option's text as
    /// an integer into its staged field. On failure it stores the same value that Start uses as the
    /// default and logs an error.
    /// </summary>
    public void ChangeZombieStartTime(Dropdown dropDown)
    {
        int result;
        bool success = System.Int32.TryParse(dropDown.options[dropDown.value].text, out result);
        if (success)
        {
            zbStartTimeTemp = result;
        }
        else
        {
            zbStartTimeTemp = 0;
            Debug.LogError("Can't parse the string to int");
        }
    }
    public void ChangeZombieTotalAmount(Dropdown dropDown)
    {
        int result;
        bool success = System.Int32.TryParse(dropDown.options[dropDown.value].text, out result);
        if (success)
        {
            zbTotalAmountTemp = result;
        }
        else
        {
            // A failed parse stages a total of 1, not 0.
            zbTotalAmountTemp = 1;
            Debug.LogError("Can't parse the string to int");
        }
    }
    public void ChangeZombieAmountPerWave(Dropdown dropDown)
    {
        int result;
        bool success = System.Int32.TryParse(dropDown.options[dropDown.value].text, out result);
        if (success)
        {
            zbAmountPerWaveTemp = result;
        }
        else
        {
            // A failed parse stages 0 per wave, matching the Start default.
            zbAmountPerWaveTemp = 0;
            Debug.LogError("Can't parse the string to int");
        }
    }
    public void ChangeZombieSpawnRate(Dropdown dropDown)
    {
        int result;
        bool success = System.Int32.TryParse(dropDown.options[dropDown.value].text, out result);
        if (success)
        {
            zbSpawnRateTemp = result;
        }
        else
        {
            // Fallback 1, matching the default spawn rate set in Start.
            zbSpawnRateTemp = 1;
            Debug.LogError("Can't parse the string to int");
        }
    }
    public void ChangeHumanStartTime(Dropdown dropDown)
    {
        int result;
        bool success = System.Int32.TryParse(dropDown.options[dropDown.value].text, out result);
        if (success)
        {
            huStartTimeTemp = result;
        }
        else
        {
            huStartTimeTemp = 0;
            Debug.LogError("Can't parse the string to int");
        }
    }
    public void ChangeHumanTotalAmount(Dropdown dropDown)
    {
        int result;
        bool success = System.Int32.TryParse(dropDown.options[dropDown.value].text, out result);
        if (success)
        {
            huTotalAmountTemp = result;
        }
        else
        {
            // A failed parse stages a human total of 1, like the zombie total.
            huTotalAmountTemp = 1;
            Debug.LogError("Can't parse the string to int");
        }
    }
    public void ChangeHumanAmountPerWave(Dropdown dropDown)
    {
        int result;
        bool success = System.Int32.TryParse(dropDown.options[dropDown.value].text, out result);
        if (success)
        {
            huAmountPerWaveTemp = result;
        }
        else
        {
            huAmountPerWaveTemp = 0;
            Debug.LogError("Can't parse the string to int");
        }
    }
    public void ChangeHumanSpawnRate(Dropdown dropDown)
    {
        int result;
        bool success = System.Int32.TryParse(dropDown.options[dropDown.value].text, out result);
        if (success)
        {
            huSpawnRateTemp = result;
        }
        else
        {
            huSpawnRateTemp = 1;
            Debug.LogError("Can't parse the string to int");
        }
    }
    /// <summary>
    /// zbType is switched before the stat dropdowns are moved, so any handler fired by these
    /// assignments writes into the newly selected type. Unity's Dropdown raises onValueChanged only
    /// when the value actually changes. A stat dropdown already on the stored index therefore fires
    /// nothing, and that type's staged slot is not touched here. The selected index must be below
    /// zbTypeAmount, or the Value lookups throw.
    /// </summary>
    public void ChangeZombieType(Dropdown dropDown)
    {
        zbType = dropDown.value;
        zbHpDD.value = zbHpValue[zbType];
        zbDamageDD.value = zbDamageValue[zbType];
        zbSpeedDD.value = zbSpeedValue[zbType];
        zbStrengthDD.value = zbStrengthValue[zbType];
        zbRewardDD.value = zbRewardValue[zbType];
        zbSpecificityDD.value = zbSpecificityValue[zbType];
        zbAggressionDD.value = zbAggressionValue[zbType];
        zbAmountDD.value = zbAmountValue[zbType];
        zbSpawnProbDD.value = zbSpawnProbValue[zbType];
    }
    /// <summary>
    /// First records the chosen index for the current type, so ChangeZombieType can show it again
    /// later. Then it parses the option text as that type's HP. Both writes go to slot zbType, so
    /// the caller must set zbType to the intended type first, as the preset loops do.
    /// </summary>
    public void ChangeZombieHp(Dropdown dropDown)
    {
        zbHpValue[zbType] = dropDown.value;
        int result;
        bool success = System.Int32.TryParse(dropDown.options[dropDown.value].text, out result);
        if (success)
        {
            zbHpTemp[zbType] = result;
        }
        else
        {
            // A failed parse stages 50 HP for the current type and logs an error.
            zbHpTemp[zbType] = 50;
            Debug.LogError("Can't parse the string to int");
        }
    }
    /// <summary>
    /// Same pattern as ChangeZombieHp. A failed parse stages damage 1.
    /// </summary>
    public void ChangeZombieDamage(Dropdown dropDown)
    {
        zbDamageValue[zbType] = dropDown.value;
        int result;
        bool success = System.Int32.TryParse(dropDown.options[dropDown.value].text, out result);
        if (success)
        {
            zbDamageTemp[zbType] = result;
        }
        else
        {
            zbDamageTemp[zbType] = 1;
            Debug.LogError("Can't parse the string to int");
        }
    }
    /// <summary>
    /// Speed comes from the index, not from option text: index 0 stages 1, 1 stages 4 and 2 stages
    /// 9. Any other index is still recorded in zbSpeedValue but leaves zbSpeedTemp unchanged.
    /// </summary>
    public void ChangeZombieSpeed(Dropdown dropDown)
    {
        zbSpeedValue[zbType] = dropDown.value;
        switch (dropDown.value)
        {
            case 0:
                zbSpeedTemp[zbType] = 1;
                break;  // slow
            case 1:
                zbSpeedTemp[zbType] = 4;
                break;  // normal
            case 2:
                zbSpeedTemp[zbType] = 9;
                break;  // fast
        }
    }
    /// <summary>
    /// The strength text is parsed into the current type's slot. A failed parse stages 0.
    /// </summary>
    public void ChangeZombieStrength(Dropdown dropDown)
    {
        zbStrengthValue[zbType] = dropDown.value;
        int result;
        bool success = System.Int32.TryParse(dropDown.options[dropDown.value].text, out result);
        if (success)
        {
            zbStrengthTemp[zbType] = result;
        }
        else
        {
            zbStrengthTemp[zbType] = 0;
            Debug.LogError("Can't parse the string to int");
        }
    }
    /// <summary>
    /// The reward text is parsed the same way. A failed parse stages 50, the same fallback as HP.
    /// </summary>
    public void ChangeZombieReward(Dropdown dropDown)
    {
        zbRewardValue[zbType] = dropDown.value;
        int result;
        bool success = System.Int32.TryParse(dropDown.options[dropDown.value].text, out result);
        if (success)
        {
            zbRewardTemp[zbType] = result;
        }
        else
        {
            zbRewardTemp[zbType] = 50;
            Debug.LogError("Can't parse the string to int");
        }
    }
    /// <summary>
    /// Stores the index in both arrays, cast to byte in the staged one. No text is parsed.
    /// </summary>
    public void ChangeZombieSpecificity(Dropdown dropDown)
    {
        zbSpecificityValue[zbType] = dropDown.value;
        zbSpecificityTemp[zbType] = (byte)dropDown.value;
    }
    /// <summary>
    /// Like specificity, the index is both remembered and staged as a byte.
    /// </summary>
    public void ChangeZombieAggression(Dropdown dropDown)
    {
        zbAggressionValue[zbType] = dropDown.value;
        zbAggressionTemp[zbType] = (byte)dropDown.value;
    }
    /// <summary>
    /// The amount text is parsed per type. A failed parse stages 0 for the current type.
    /// </summary>
    public void ChangeZombieAmount(Dropdown dropDown)
    {
        zbAmountValue[zbType] = dropDown.value;
        int result;
        bool success = System.Int32.TryParse(dropDown.options[dropDown.value].text, out result);
        if (success)
        {
            zbAmountTemp[zbType] = result;
        }
        else
        {
            zbAmountTemp[zbType] = 0;
            Debug.LogError("Can't parse the string to int");
        }
    }
    /// <summary>
    /// The spawn probability text is parsed per type. A failed parse stages 0.
    /// </summary>
    public void ChangeZombieSpawnProbe(Dropdown dropDown)
    {
        zbSpawnProbValue[zbType] = dropDown.value;
        int result;
        bool success = System.Int32.TryParse(dropDown.options[dropDown.value].text, out result);
        if (success)
        {
            zbSpawnProbTemp[zbType] = result;
        }
        else
        {
            zbSpawnProbTemp[zbType] = 0;
            Debug.LogError("Can't parse the string to int");
        }
    }
        /// <summary>
        /// Mirrors ChangeZombieType for humans. huType changes first, so any stat handler fired by
        /// the assignments below writes to the new type's slots. A dropdown already on the stored
        /// index raises no change.
        /// </summary>
        public void ChangeHumanType(Dropdown dropDown)
    {
        huType = dropDown.value;
        huWeaponDD.value = huWeaponValue[huType];
        huWeaponSecDD.value = huWeaponSecValue[huType];
        huResistanceDD.value = huResistanceValue[huType];
        huSpecificityDD.value = huSpecificityValue[huType];
        huAiBehaviourDD.value = huAiBehaviourValue[huType];
        huAmountDD.value = huAmountValue[huType];
        huSpawnProbDD.value = huSpawnProbValue[huType];
    }
    /// <summary>
    /// The weapon is staged as the dropdown index itself, and the same number goes into the Value
    /// array.
    /// </summary>
    public void ChangeHumanWeapon(Dropdown dropDown)
    {
        huWeaponValue[huType] = dropDown.value;
        huWeaponTemp[huType] = dropDown.value;
    }
    /// <summary>
    /// The secondary weapon is also staged as the raw index for the current human type.
    /// </summary>
    public void ChangeHumanWeaponSec(Dropdown dropDown)
    {
        huWeaponSecValue[huType] = dropDown.value;
        huWeaponSecTemp[huType] = dropDown.value;
    }
    /// <summary>
    /// Remembers the index and stages a tenth of it: index 5 gives 0.5 and index 10 gives 1.0.
    /// </summary>
    public void ChangeHumanResistance(Dropdown dropDown)
    {
        huResistanceValue[huType] = dropDown.value;
        huResistanceTemp[huType] = dropDown.value*0.1f;
    }
        /// <summary>
        /// Index stored as is and cast to byte for the staged array.
        /// </summary>
        public void ChangeHumanSpecificity(Dropdown dropDown)
    {
        huSpecificityValue[huType] = dropDown.value;
        huSpecificityTemp[huType] = (byte)dropDown.value;
    }
    /// <summary>
    /// AI behaviour is staged as the index cast to byte. The hunt tables set 0 and the other tables
    /// set 1.
    /// </summary>
    public void ChangeHumanAiBehaviour(Dropdown dropDown)
    {
        huAiBehaviourValue[huType] = dropDown.value;
        huAiBehaviourTemp[huType] = (byte)dropDown.value;
    }
    /// <summary>
    /// The amount text is parsed into the current human type's slot. A failed parse stages 0.
    /// </summary>
    public void ChangeHumanAmount(Dropdown dropDown)
    {
        huAmountValue[huType] = dropDown.value;
        int result;
        bool success = System.Int32.TryParse(dropDown.options[dropDown.value].text, out result);
        if (success)
        {
            huAmountTemp[huType] = result;
        }
        else
        {
            huAmountTemp[huType] = 0;
            Debug.LogError("Can't parse the string to int");
        }
    }
    /// <summary>
    /// The spawn probability text is parsed per human type. A failed parse stages 0.
    /// </summary>
    public void ChangeHumanSpawnProb(Dropdown dropDown)
    {
        huSpawnProbValue[huType] = dropDown.value;
        int result;
        bool success = System.Int32.TryParse(dropDown.options[dropDown.value].text, out result);
        if (success)
        {
            huSpawnProbTemp[huType] = result;
        }
        else
        {
            huSpawnProbTemp[huType] = 0;
            Debug.LogError("Can't parse the string to int");
        }
    }
 
    /// <summary>
    /// Commits the staged rules and restarts the round with them. It runs only on the server: a
    /// client returns at once, so its menu edits never reach its own live fields.
    /// </summary>
    public void ApplyRulesData()
    {
        if (!NetworkPlayerCtrl.networkCtrl.isServer)
        {
            return;
        }
        // The scalar rules are copied first, so ResetRound sees the new values when it sends
        // infection, timeover, showHp and weightGrow.
        time = timeTemp;
        infection = infectionTemp;
        spawnLoc = spawnLocTemp;
        maxUnitsAmount = maxUnitsAmountTemp;
        // The live lists are emptied and refilled instead of replaced, so the same list objects
        // stay in the live fields. Each staged entry that matches a known value is added again in
        // its original order.
        victoryTrigger.Clear();
        defeatTrigger.Clear();
        // The three separate checks add one entry per matching staged entry. With the single-entry
        // staged list, at most one trigger is copied.
        for (int i = 0; i < victoryTriggerTemp.Count; i++)
        {
            if (victoryTriggerTemp[i] == VictoryT.HuCaptured)
            {
                victoryTrigger.Add(VictoryT.HuCaptured);
            }
            if (victoryTriggerTemp[i] == VictoryT.ZbWipedOut)
            {
                victoryTrigger.Add(VictoryT.ZbWipedOut);
            }
            if (victoryTriggerTemp[i] == VictoryT.HuEvacuated)
            {
                victoryTrigger.Add(VictoryT.HuEvacuated);
            }
        }
        // The defeat list has only one possible value, so it ends up either empty or holding
        // HuWipedOut.
        for (int i = 0; i < defeatTriggerTemp.Count; i++)
        {
            if (defeatTriggerTemp[i] == DefeatT.HuWipedOut)
            {
                defeatTrigger.Add(DefeatT.HuWipedOut);
            }
        }
        timeover = timeoverTemp;
        weaponSpawn = weaponSpawnTemp;
        freeSpawnUnit = freeSpawnUnitTemp;
        showHp = showHpTemp;
        weightGrow = weightGrowTemp;
        difficulty = difficultyTemp;
        zbStartTime = zbStartTimeTemp;
        zbTotalAmount = zbTotalAmountTemp;
        zbAmountPerWave = zbAmountPerWaveTemp;
        zbSpawnRate = zbSpawnRateTemp;
        huStartTime = huStartTimeTemp;
        huTotalAmount = huTotalAmountTemp;
        huAmountPerWave = huAmountPerWaveTemp;
        huSpawnRate = huSpawnRateTemp;
        // The element-wise copy keeps the live arrays separate from the staged ones, so later menu
        // edits cannot leak into play. Both loops assume every per-type array was allocated with
        // the current type counts in Start.
        for (int i = 0; i < zbTypeAmount; i++)
        {
            zbHp[i] = zbHpTemp[i];
            zbDamage[i] = zbDamageTemp[i];
            zbSpeed[i] = zbSpeedTemp[i];
            zbStrength[i] = zbStrengthTemp[i];
            zbReward[i] = zbRewardTemp[i];
            zbSpecificity[i] = zbSpecificityTemp[i];
            zbAggression[i] = zbAggressionTemp[i];
            zbAmount[i] = zbAmountTemp[i];
            zbSpawnProb[i] = zbSpawnProbTemp[i];
        }
        // The human arrays are copied with the same slot-by-slot rule, up to huTypeAmount.
        for (int i = 0; i < huTypeAmount; i++)
        {
            huWeapon[i] = huWeaponTemp[i];
            huWeaponSec[i] = huWeaponSecTemp[i];
            huResistance[i] = huResistanceTemp[i];
            huSpecificity[i] = huSpecificityTemp[i];
            huAiBehaviour[i] = huAiBehaviourTemp[i];
            huAmount[i] = huAmountTemp[i];
            huSpawnProb[i] = huSpawnProbTemp[i];
        }

        // Runs only after every live field is written, because ResetRound reads victoryTrigger and
        // sends the new flags to clients.
        ResetRound();
    }

    /// <summary>
    /// Clears the round across the AI, countdown, units, weapons, obstacles and evacuation, then
    /// rebuilds the mode-specific parts from the freshly applied victoryTrigger. The order matters:
    /// obstacles, evacuation mode and the AI system spawner are switched off every time first. Only
    /// the loop below can turn them back on for the triggers present.
    /// </summary>
    private void ResetRound()
    {
        // ai
        AISystem.aiSystemSript.aiMain.ResetRound();
        // check point
        CountDown.singleton.ResetRound();
        // units
        DataTemp.dataTemp.RemoveAllUnits();
        // Sends the just-applied rule flags to clients in the middle of the reset, right after
        // units are removed.
        NetworkPlayerCtrl.networkCtrl.CallRpcSyncRulesData(infection, timeover, showHp, weightGrow);
        // weapons
        WeaponsManager.weaponsManagerScript.SystemSpawnWeapon();
        DataTemp.dataTemp.DestroyAllGunStandard();
        // obstacles
        ObstaclesManager.singleton.InactiveObstacles();
        // evacuation
        EvacuationManager.singleton.InactiveObstacles();
        // Evacuation mode and the system spawner start off for every new round. Only a matching
        // victory trigger below enables them again.
        EvacuationManager.singleton.SetEvacuationMode(false);
        AISystem.aiSystemSript.aiMain.ResetSystemSpawner(false);
        // reset
        for (int i = 0; i < victoryTrigger.Count; i++)
        {
            // HuCaptured creates checkpoints, activates obstacles and re-enables the system
            // spawner. HuEvacuated creates gates, activates the evacuation obstacles and turns
            // evacuation mode on. With the single-entry list built from the menu, at most one of
            // these runs. An empty list or ZbWipedOut leaves all of them off.
            if (victoryTrigger[i] == VictoryT.HuCaptured)
            {
                CheckPointManager.singleton.CreatCheckPoints();
                ObstaclesManager.singleton.ActiveObstacles();
                AISystem.aiSystemSript.aiMain.ResetSystemSpawner(true);
            }
            if (victoryTrigger[i] == VictoryT.HuEvacuated)
            {
                EvacuationManager.singleton.CreatGates();
                EvacuationManager.singleton.ActiveObstacles();
                EvacuationManager.singleton.SetEvacuationMode(true);
            }
        }
        // RestartRound is delayed half a second by Invoke. The helicopter removal below therefore
        // happens first, and the wave UI and any new helicopter follow the reset.
        Invoke("RestartRound", 0.5f);
        // Unity's implicit object check skips the call when no helicopter controller exists or it
        // has been destroyed.
        if(HelicopterAnimCtrl.singleton)
        {
            HelicopterAnimCtrl.singleton.DestroyHelicopter();
        }
    }
    /// <summary>
    /// Runs half a second after ResetRound. It tells clients to show the wave start UI for
    /// WaveManager's current wave, then creates a helicopter only in checkpoint mode, judged from
    /// the applied victoryTrigger.
    /// </summary>
    private void RestartRound()
    {
        NetworkPlayerCtrl.networkCtrl.CallRpcSyncWaveStartUI(WaveManager.waveManagerScript.wavesCurrent);
        if(HelicopterAnimCtrl.singleton && IsCheckPointMode)
        {
            HelicopterAnimCtrl.singleton.CreateHelicopter();
        }
    }
    /// <summary>
    /// The host repeats this every second once Initialize succeeds, so clients keep receiving the
    /// live rule flags and the record board info, including whether rules may be changed. It sends
    /// live values, never staged ones.
    /// </summary>
    private void SyncRulesData()
    {
        NetworkPlayerCtrl.networkCtrl.CallRpcSyncRulesData(infection, timeover, showHp, weightGrow);
        NetworkPlayerCtrl.networkCtrl.CallRpcSyncRecordBoardInfo(DataBase.dataBaseScript.allowChangeRules, DataBase.dataBaseScript.gameMode, DataBase.dataBaseScript.gameDifficulty, DataBase.dataBaseScript.gameMap, WaveManager.waveManagerScript.wavesVictory);
    }
    /// <summary>
    /// Start-up entry for the dedicated server, which Start skips. It begins the same polling of
    /// Initialize every 0.1 seconds.
    /// </summary>
    public void GameServerInitialize()
    {
        InvokeRepeating("Initialize", 0.1f, 0.1f);
    }

    /// <summary>
    /// Polled until DataTemp reports allReady. The first call that finds it ready starts the preset
    /// coroutine, branches on the network role and cancels the pending Initialize invokes, so setup
    /// runs once.
    /// </summary>
    private void Initialize()
    {
        if(DataTemp.dataTemp.allReady)
        {
            StartCoroutine(InitalPreset());
            // A client starts wave 0 locally. The host does not call WaveStart here and instead
            // resends rules every second, starting after one second.
            if(!NetworkPlayerCtrl.networkCtrl.isServer)     // client
            {
                WaveManager.waveManagerScript.WaveStart(0);
            }
            else                                            // host
            {
                InvokeRepeating("SyncRulesData", 1.0f, 1.0f);
            }
            // Stops the 0.1-second polling started by Start or GameServerInitialize, so this block
            // runs only once.
            CancelInvoke("Initialize");
        }
    }
    /// <summary>
    /// Shows the rules menu fully transparent, so its dropdowns are active while staying unseen. It
    /// waits 0.05 seconds, selects the database's gameMode as the preset, applies the rules, waits
    /// again, then restores opacity and hides the menu. Alpha is set back to 1 before deactivation,
    /// so the menu is visible the next time it is activated.
    /// </summary>
    private IEnumerator InitalPreset()
    {
        PlayerControl.singleton.rulesMenu.GetComponent<CanvasGroup>().alpha = 0.0f;
        PlayerControl.singleton.rulesMenu.SetActive(true);
        yield return new WaitForSeconds(0.05f);
        // gameMode is used directly as a presetDD index, so it must fall in 0 to 4 to match a
        // preset.
        presetDD.value = DataBase.dataBaseScript.gameMode;
        // Unity's Dropdown raises onValueChanged only when the value changes, so setting index 0
        // on a dropdown already at 0 triggers nothing. ChangePreset is therefore called directly
        // for gameMode 0. For other modes, no direct call is made here.
        if(DataBase.dataBaseScript.gameMode == 0)
        {
            ChangePreset(presetDD);
        }
        // On the server this commits the preset and resets the round. On a client ApplyRulesData
        // returns without changing anything.
        ApplyRulesData();
        yield return new WaitForSeconds(0.05f);
        PlayerControl.singleton.rulesMenu.GetComponent<CanvasGroup>().alpha = 1.0f;
        PlayerControl.singleton.rulesMenu.SetActive(false);
    }
    /// <summary>
    /// Sandbox puts nearly every dropdown on its first option. In the per-type tables, only zombie
    /// type 4's HP and damage use index 1, and every human type's secondary weapon uses index 1.
    /// The global dropdown assignments only move dropdowns: unlike the per-type stats further down,
    /// no Change handler is called directly for them.
    /// </summary>
    private void SwitchToSandboxPreset()
    {
        timeDD.value                  = (int)0;
        infectionDD.value             = (int)0;
        // Spawn location index 2 here, the same index the infection tables use.
        spawnLocDD.value              = (int)2;
        maxUnitsAmountDD.value        = (int)3;
        victoryTriggerDD.value        = (int)0;
        defeatTriggerDD.value         = (int)0;
        timeoverDD.value              = (int)0;
        weaponSpawnDD.value           = (int)0;
        freeSpawnUnitDD.value         = (int)0;
        showHpDD.value                = (int)0;
        weightGrowDD.value            = (int)0;
        difficultyDD.value            = (int)0;
        // Both start times use index 1 and both totals use index 8. Their staged values come from
        // the option text at those indices.
        zbStartTimeDD.value           = (int)1;
        zbTotalAmountDD.value         = (int)8;
        zbAmountPerWaveDD.value       = (int)2;
        zbSpawnRateDD.value           = (int)2;
        huStartTimeDD.value           = (int)1;
        huTotalAmountDD.value         = (int)8;
        huAmountPerWaveDD.value       = (int)1;
        huSpawnRateDD.value           = (int)2;

        // zombies
        for (int i = 0; i < zbTypeAmount; i++)
        {
            // One case per type index from 0 to 4, following the per-type comments. The zombie
            // tables in all presets have this shape.
            switch (i)
            {
                case 0:
                zbHpValue[i]              = (int)0;
                zbDamageValue[i]          = (int)0;
                zbSpeedValue[i]           = (int)0;
                zbStrengthValue[i]        = (int)0;
                zbRewardValue[i]          = (int)0;
                zbSpecificityValue[i]     = (int)0;
                zbAggressionValue[i]      = (int)0;
                zbAmountValue[i]          = (int)0;
                zbSpawnProbValue[i]       = (int)0;
                    break; // normal
                case 1:
                zbHpValue[i]              = (int)0;
                zbDamageValue[i]          = (int)0;
                zbSpeedValue[i]           = (int)0;
                zbStrengthValue[i]        = (int)0;
                zbRewardValue[i]          = (int)0;
                zbSpecificityValue[i]     = (int)0;
                zbAggressionValue[i]      = (int)0;
                zbAmountValue[i]          = (int)0;
                zbSpawnProbValue[i]       = (int)0;
                    break; // infection
                case 2:
                zbHpValue[i]              = (int)0;
                zbDamageValue[i]          = (int)0;
                zbSpeedValue[i]           = (int)0;
                zbStrengthValue[i]        = (int)0;
                zbRewardValue[i]          = (int)0;
                zbSpecificityValue[i]     = (int)0;
                zbAggressionValue[i]      = (int)0;
                zbAmountValue[i]          = (int)0;
                zbSpawnProbValue[i]       = (int)0;
                    break; // evolution 1
                case 3:
                zbHpValue[i]              = (int)0;
                zbDamageValue[i]          = (int)0;
                zbSpeedValue[i]           = (int)0;
                zbStrengthValue[i]        = (int)0;
                zbRewardValue[i]          = (int)0;
                zbSpecificityValue[i]     = (int)0;
                zbAggressionValue[i]      = (int)0;
                zbAmountValue[i]          = (int)0;
                zbSpawnProbValue[i]       = (int)0;
                    break; // evolution 2
                case 4:
                // The only non-zero zombie indices in Sandbox: type 4 moves HP and damage to index
                // 1.
                zbHpValue[i]              = (int)1;
                zbDamageValue[i]          = (int)1;
                zbSpeedValue[i]           = (int)0;
                zbStrengthValue[i]        = (int)0;
                zbRewardValue[i]          = (int)0;
                zbSpecificityValue[i]     = (int)0;
                zbAggressionValue[i]      = (int)0;
                zbAmountValue[i]          = (int)0;
                zbSpawnProbValue[i]       = (int)0;
                    break; // powerful
            }
        }
        // humans
        for(int i = 0 ; i < huTypeAmount; i++)
        {
            switch(i)
            {
                case 0:
                huWeaponValue[i]           = (int)0;
                // Every human type in Sandbox gets secondary weapon index 1, which
                // ChangeHumanWeaponSec stages as weapon value 1.
                huWeaponSecValue[i]        = (int)1;
                huResistanceValue[i]       = (int)0;
                huSpecificityValue[i]      = (int)0;
                huAiBehaviourValue[i]      = (int)0;
                huAmountValue[i]           = (int)0;
                huSpawnProbValue[i]        = (int)0;
                    break; // pacifist
                case 1:
                huWeaponValue[i]           = (int)0;
                huWeaponSecValue[i]        = (int)1;
                huResistanceValue[i]       = (int)0;
                huSpecificityValue[i]      = (int)0;
                huAiBehaviourValue[i]      = (int)0;
                huAmountValue[i]           = (int)0;
                huSpawnProbValue[i]        = (int)0;
                    break; // rifle
                case 2:
                huWeaponValue[i]           = (int)0;
                huWeaponSecValue[i]        = (int)1;
                huResistanceValue[i]       = (int)0;
                huSpecificityValue[i]      = (int)0;
                huAiBehaviourValue[i]      = (int)0;
                huAmountValue[i]           = (int)0;
                huSpawnProbValue[i]        = (int)0;
                    break; // shot gun
                case 3:
                huWeaponValue[i]           = (int)0;
                huWeaponSecValue[i]        = (int)1;
                huResistanceValue[i]       = (int)0;
                huSpecificityValue[i]      = (int)0;
                huAiBehaviourValue[i]      = (int)0;
                huAmountValue[i]           = (int)0;
                huSpawnProbValue[i]        = (int)0;
                    break; // pistol
                case 4:
                huWeaponValue[i]           = (int)0;
                huWeaponSecValue[i]        = (int)1;
                huResistanceValue[i]       = (int)0;
                huSpecificityValue[i]      = (int)0;
                huAiBehaviourValue[i]      = (int)0;
                huAmountValue[i]           = (int)0;
                huSpawnProbValue[i]        = (int)0;
                    break; // warrior
            }
        }
        // Replays the stored indices through the handlers one type at a time. zbType is set first
        // so every handler writes slot i. The handlers are called directly because assigning a
        // dropdown the index it already shows raises no change event, which would leave that
        // type's staged values untouched.
        for (int i = 0; i < zbTypeAmount; i++)
        {
            zbType = i;
            zbHpDD.value              = zbHpValue[i];
            zbDamageDD.value          = zbDamageValue[i];
            zbSpeedDD.value           = zbSpeedValue[i];
            zbStrengthDD.value        = zbStrengthValue[i];
            zbRewardDD.value          = zbRewardValue[i];
            zbSpecificityDD.value     = zbSpecificityValue[i];
            zbAggressionDD.value      = zbAggressionValue[i];
            zbAmountDD.value          = zbAmountValue[i];
            zbSpawnProbDD.value       = zbSpawnProbValue[i];

            // ChangeZombieHp also writes zbHpValue[i] back with the same index it just read, so
            // the remembered and staged slots agree after the loop.
            ChangeZombieHp(zbHpDD);
            ChangeZombieDamage(zbDamageDD);
            ChangeZombieSpeed(zbSpeedDD);
            ChangeZombieStrength(zbStrengthDD);
            ChangeZombieReward(zbRewardDD);
            ChangeZombieSpecificity(zbSpecificityDD);
            ChangeZombieAggression(zbAggressionDD);
            ChangeZombieAmount(zbAmountDD);
            ChangeZombieSpawnProbe(zbSpawnProbDD);
        }
        // The same replay for humans: huType steps through every type so each handler fills its
        // own slot.
        for (int i = 0; i < huTypeAmount; i++)
        {
            huType = i;
            huWeaponDD.value          = huWeaponValue[i];
            huWeaponSecDD.value       = huWeaponSecValue[i];
            huResistanceDD.value      = huResistanceValue[i];
            huSpecificityDD.value     = huSpecificityValue[i];
            huAiBehaviourDD.value     = huAiBehaviourValue[i];
            huAmountDD.value          = huAmountValue[i];
            huSpawnProbDD.value       = huSpawnProbValue[i];

            ChangeHumanWeapon(huWeaponDD);
            ChangeHumanWeaponSec(huWeaponSecDD);
            ChangeHumanResistance(huResistanceDD);
            ChangeHumanSpecificity(huSpecificityDD);
            ChangeHumanAiBehaviour(huAiBehaviourDD);
            ChangeHumanAmount(huAmountDD);
            ChangeHumanSpawnProb(huSpawnProbDD);
        };
        // Leaves the menu editing type 0 for both sides once the replay has filled every slot.
        zbType = 0;
        huType = 0;
        // Each type dropdown goes to its last index before 0, so the final assignment is a real
        // change even if the dropdown already showed 0. Any listener on it then reloads the stat
        // dropdowns for type 0.
        zbTypeDD.value = zbTypeAmount - 1;
        huTypeDD.value = huTypeAmount - 1;
        zbTypeDD.value = 0;
        huTypeDD.value = 0;
    }
    /// <summary>
    /// Survival takes most indices from fixed values but scales several from gameDifficulty, always
    /// clamped first: a difficulty above the clamp acts like the upper bound and a negative one
    /// like the lower. Victory index 1 stages ZbWipedOut and defeat index 1 stages HuWipedOut.
    /// </summary>
    private void SwitchToSurvivalPreset()
    {
        timeDD.value                  = (int)3;
        infectionDD.value             = (int)0;
        spawnLocDD.value              = (int)0;
        maxUnitsAmountDD.value        = (int)2;
        victoryTriggerDD.value        = (int)1;
        defeatTriggerDD.value         = (int)1;
        timeoverDD.value              = (int)1;
        // Weapon spawn index 1 here, where the solo survival table uses 0.
        weaponSpawnDD.value           = (int)1;
        freeSpawnUnitDD.value         = (int)1;
        showHpDD.value                = (int)0;
        weightGrowDD.value            = (int)2;
        difficultyDD.value            = (int)3;
        zbStartTimeDD.value           = (int)4;
        // Difficulty 0, 1 and 2 give total-amount indices 5, 6 and 7. Difficulty 9 still gives 7
        // because of the clamp.
        zbTotalAmountDD.value         = 5 + Mathf.Clamp(DataBase.dataBaseScript.gameDifficulty, 0, 2);
        zbAmountPerWaveDD.value       = (int)2;
        zbSpawnRateDD.value           = (int)3;
        huStartTimeDD.value           = (int)1;
        huTotalAmountDD.value         = (int)1;
        huAmountPerWaveDD.value       = (int)1;
        huSpawnRateDD.value           = (int)0;

        // zombies
        for (int i = 0; i < zbTypeAmount; i++)
        {
            switch (i)
            {
                case 0:
                // The HP index is 3 plus twice the clamped difficulty: 3 at difficulty 0, 5 at 1,
                // and 7 from 2 up. This is an option index whose text ChangeZombieHp parses, not
                // an HP amount.
                zbHpValue[i]              = 3 + Mathf.Clamp(DataBase.dataBaseScript.gameDifficulty, 0, 2) * 2;
                zbDamageValue[i]          = Mathf.Clamp(DataBase.dataBaseScript.gameDifficulty, 0, 2);
                zbSpeedValue[i]           = (int)2;
                zbStrengthValue[i]        = (int)2;
                zbRewardValue[i]          = (int)5;
                zbSpecificityValue[i]     = (int)3;
                zbAggressionValue[i]      = (int)2;
                zbAmountValue[i]          = 4 + Mathf.Clamp(DataBase.dataBaseScript.gameDifficulty, 0, 2);
                // Clamped to 0..1 and doubled, so the spawn probability index is 0 at difficulty 0
                // and 2 from difficulty 1 up.
                zbSpawnProbValue[i]       = 0 + Mathf.Clamp(DataBase.dataBaseScript.gameDifficulty, 0, 1) * 2;
                    break; // normal
                case 1:
                zbHpValue[i]              = 4 + Mathf.Clamp(DataBase.dataBaseScript.gameDifficulty, 0, 2);
                zbDamageValue[i]          = 0 + Mathf.Clamp(DataBase.dataBaseScript.gameDifficulty, 0, 2);
                // Clamping to 1..2 makes the speed index 1 even at difficulty 0. ChangeZombieSpeed
                // therefore stages 4 at difficulty 0 or 1 and 9 from difficulty 2 up.
                zbSpeedValue[i]           = Mathf.Clamp(DataBase.dataBaseScript.gameDifficulty, 1, 2);
                zbStrengthValue[i]        = (int)4;
                zbRewardValue[i]          = (int)4;
                zbSpecificityValue[i]     = (int)2;
                zbAggressionValue[i]      = (int)2;
                // 6 plus the difficulty clamped to 0..1: index 6 at difficulty 0 and 7 from 1 up.
                zbAmountValue[i]          = 6 + Mathf.Clamp(DataBase.dataBaseScript.gameDifficulty, 0, 1);
                zbSpawnProbValue[i]       = 2 + Mathf.Clamp(DataBase.dataBaseScript.gameDifficulty, 0, 1);
                    break; // infection
                case 2:
                zbHpValue[i]              = 2 + Mathf.Clamp(DataBase.dataBaseScript.gameDifficulty, 0, 2);
                zbDamageValue[i]          = 0 + Mathf.Clamp(DataBase.dataBaseScript.gameDifficulty, 0, 2);
                zbSpeedValue[i]           = (int)2;
                zbStrengthValue[i]        = (int)4;
                zbRewardValue[i]          = (int)3;
                zbSpecificityValue[i]     = (int)5;
                zbAggressionValue[i]      = (int)2;
                zbAmountValue[i]          = 6 + Mathf.Clamp(DataBase.dataBaseScript.gameDifficulty, 0, 1);
                zbSpawnProbValue[i]       = 2 + Mathf.Clamp(DataBase.dataBaseScript.gameDifficulty, 0, 1);
                    break; // evolution 1
                case 3:
                // Type 3 starts its HP index at 6: 6, 7 and 8 for difficulty 0, 1 and 2.
                zbHpValue[i]              = 6 + Mathf.Clamp(DataBase.dataBaseScript.gameDifficulty, 0, 2);
                zbDamageValue[i]          = 0 + Mathf.Clamp(DataBase.dataBaseScript.gameDifficulty, 0, 2);
                zbSpeedValue[i]           = Mathf.Clamp(DataBase.dataBaseScript.gameDifficulty, 1, 2);
                zbStrengthValue[i]        = (int)4;
                zbRewardValue[i]          = (int)4;
                zbSpecificityValue[i]     = (int)4;
                zbAggressionValue[i]      = (int)2;
                zbAmountValue[i]          = 4 + Mathf.Clamp(DataBase.dataBaseScript.gameDifficulty, 0, 2);
                zbSpawnProbValue[i]       = 2 + Mathf.Clamp(DataBase.dataBaseScript.gameDifficulty, 0, 1);
                    break; // evolution 2
                case 4:
                // Type 4 gets fixed HP index 1 and amount and spawn probability index 0. Only its
                // damage and speed follow difficulty.
                zbHpValue[i]              = (int)1;
                zbDamageValue[i]          = 0 + Mathf.Clamp(DataBase.dataBaseScript.gameDifficulty, 0, 2);
                // 1 plus the difficulty clamped to 0..1: speed index 1 at difficulty 0 and 2 from
                // 1 up.
                zbSpeedValue[i]           = 1 + Mathf.Clamp(DataBase.dataBaseScript.gameDifficulty, 0, 1);
                zbStrengthValue[i]        = (int)1;
                zbRewardValue[i]          = (int)1;
                zbSpecificityValue[i]     = (int)0;
                zbAggressionValue[i]      = (int)2;
                zbAmountValue[i]          = (int)0;
                zbSpawnProbValue[i]       = (int)0;
                    break; // powerful
            }
        }
        // humans
        for(int i = 0 ; i < huTypeAmount; i++)
        {
            switch(i)
            {
                case 0:
                // The human weapon indices are staged unchanged as weapon values by
                // ChangeHumanWeapon. Resistance index 5 becomes 0.5 for every type, and AI
                // behaviour index 1 is staged for all of them.
                huWeaponValue[i]           = (int)14;
                huWeaponSecValue[i]        = (int)10;
                huResistanceValue[i]       = (int)5;
                huSpecificityValue[i]      = (int)0;
                huAiBehaviourValue[i]      = (int)1;
                // Types 0 and 1 get amount indices 2 and 1 and spawn probability index 13. Types 2
                // to 4 get index 0 for both.
                huAmountValue[i]           = (int)2;
                huSpawnProbValue[i]        = (int)13;
                    break; // pacifist
                case 1:
                huWeaponValue[i]           = (int)9;
                huWeaponSecValue[i]        = (int)19;
                huResistanceValue[i]       = (int)5;
                huSpecificityValue[i]      = (int)0;
                huAiBehaviourValue[i]      = (int)1;
                huAmountValue[i]           = (int)1;
                huSpawnProbValue[i]        = (int)13;
                    break; // rifle
                case 2:
                huWeaponValue[i]           = (int)6;
                huWeaponSecValue[i]        = (int)2;
                huResistanceValue[i]       = (int)5;
                huSpecificityValue[i]      = (int)0;
                huAiBehaviourValue[i]      = (int)1;
                huAmountValue[i]           = (int)0;
                huSpawnProbValue[i]        = (int)0;
                    break; // shot gun
                case 3:
                huWeaponValue[i]           = (int)7;
                huWeaponSecValue[i]        = (int)11;
                huResistanceValue[i]       = (int)5;
                huSpecificityValue[i]      = (int)0;
                huAiBehaviourValue[i]      = (int)1;
                huAmountValue[i]           = (int)0;
                huSpawnProbValue[i]        = (int)0;
                    break; // pistol
                case 4:
                huWeaponValue[i]           = (int)22;
                huWeaponSecValue[i]        = (int)10;
                huResistanceValue[i]       = (int)5;
                huSpecificityValue[i]      = (int)0;
                huAiBehaviourValue[i]      = (int)1;
                huAmountValue[i]           = (int)0;
                huSpawnProbValue[i]        = (int)0;
                    break; // warrior
            }
        }
        // Same replay as in the other tables: zbType and huType step through every slot so each
        // handler fills its own type.
        for (int i = 0; i < zbTypeAmount; i++)
        {
            zbType = i;
            zbHpDD.value              = zbHpValue[i];
            zbDamageDD.value          = zbDamageValue[i];
            zbSpeedDD.value           = zbSpeedValue[i];
            zbStrengthDD.value        = zbStrengthValue[i];
            zbRewardDD.value          = zbRewardValue[i];
            zbSpecificityDD.value     = zbSpecificityValue[i];
            zbAggressionDD.value      = zbAggressionValue[i];
            zbAmountDD.value          = zbAmountValue[i];
            zbSpawnProbDD.value       = zbSpawnProbValue[i];

            ChangeZombieHp(zbHpDD);
            ChangeZombieDamage(zbDamageDD);
            ChangeZombieSpeed(zbSpeedDD);
            ChangeZombieStrength(zbStrengthDD);
            ChangeZombieReward(zbRewardDD);
            ChangeZombieSpecificity(zbSpecificityDD);
            ChangeZombieAggression(zbAggressionDD);
            ChangeZombieAmount(zbAmountDD);
            ChangeZombieSpawnProbe(zbSpawnProbDD);
        }
        for (int i = 0; i < huTypeAmount; i++)
        {
            huType = i;
            huWeaponDD.value          = huWeaponValue[i];
            huWeaponSecDD.value       = huWeaponSecValue[i];
            huResistanceDD.value      = huResistanceValue[i];
            huSpecificityDD.value     = huSpecificityValue[i];
            huAiBehaviourDD.value     = huAiBehaviourValue[i];
            huAmountDD.value          = huAmountValue[i];
            huSpawnProbDD.value       = huSpawnProbValue[i];

            ChangeHumanWeapon(huWeaponDD);
            ChangeHumanWeaponSec(huWeaponSecDD);
            ChangeHumanResistance(huResistanceDD);
            ChangeHumanSpecificity(huSpecificityDD);
            ChangeHumanAiBehaviour(huAiBehaviourDD);
            ChangeHumanAmount(huAmountDD);
            ChangeHumanSpawnProb(huSpawnProbDD);
        };
        zbType = 0;
        huType = 0;
        // The same bounce through the last index before settling on 0, which makes the final type
        // selection a real dropdown change.
        zbTypeDD.value = zbTypeAmount - 1;
        huTypeDD.value = huTypeAmount - 1;
        zbTypeDD.value = 0;
        huTypeDD.value = 0;
    }
    /// <summary>
    /// The solo survival table differs from the multiplayer one in weaponSpawn index 0 instead of
    /// 1, human total amount index 0 instead of 1, and lower zombie HP formulas for types 0 to 3.
    /// Type 1's damage clamps to 0..1 here.
    /// </summary>
    private void SwitchToSurvivalSoloPreset()
    {
        timeDD.value                  = (int)3;
        infectionDD.value             = (int)0;
        spawnLocDD.value              = (int)0;
        maxUnitsAmountDD.value        = (int)2;
        victoryTriggerDD.value        = (int)1;
        defeatTriggerDD.value         = (int)1;
        timeoverDD.value              = (int)1;
        weaponSpawnDD.value           = (int)0;
        freeSpawnUnitDD.value         = (int)1;
        showHpDD.value                = (int)0;
        weightGrowDD.value            = (int)2;
        difficultyDD.value            = (int)3;
        zbStartTimeDD.value           = (int)4;
        zbTotalAmountDD.value         = 5 + Mathf.Clamp(DataBase.dataBaseScript.gameDifficulty, 0, 2);
        zbAmountPerWaveDD.value       = (int)2;
        zbSpawnRateDD.value           = (int)3;
        huStartTimeDD.value           = (int)1;
        huTotalAmountDD.value         = (int)0;
        huAmountPerWaveDD.value       = (int)1;
        huSpawnRateDD.value           = (int)0;

        // zombies
        for (int i = 0; i < zbTypeAmount; i++)
        {
            switch (i)
            {
                case 0:
                // HP index 1 plus twice the clamped difficulty: 1, 3 and 5 for difficulty 0, 1 and
                // 2.
                zbHpValue[i]              = 1 + Mathf.Clamp(DataBase.dataBaseScript.gameDifficulty, 0, 2) * 2;
                zbDamageValue[i]          = Mathf.Clamp(DataBase.dataBaseScript.gameDifficulty, 0, 2);
                zbSpeedValue[i]           = (int)2;
                zbStrengthValue[i]        = (int)2;
                zbRewardValue[i]          = (int)5;
                zbSpecificityValue[i]     = (int)3;
                zbAggressionValue[i]      = (int)2;
                zbAmountValue[i]          = 4 + Mathf.Clamp(DataBase.dataBaseScript.gameDifficulty, 0, 2);
                zbSpawnProbValue[i]       = 0 + Mathf.Clamp(DataBase.dataBaseScript.gameDifficulty, 0, 1) * 2;
                    break; // normal
                case 1:
                // HP index 1 plus the clamped difficulty: 1, 2, 3. Damage is clamped to 0..1, so
                // it never goes above index 1.
                zbHpValue[i]              = 1 + Mathf.Clamp(DataBase.dataBaseScript.gameDifficulty, 0, 2);
                zbDamageValue[i]          = 0 + Mathf.Clamp(DataBase.dataBaseScript.gameDifficulty, 0, 1);
                zbSpeedValue[i]           = Mathf.Clamp(DataBase.dataBaseScript.gameDifficulty, 1, 2);
                zbStrengthValue[i]        = (int)4;
                zbRewardValue[i]          = (int)4;
                zbSpecificityValue[i]     = (int)2;
                zbAggressionValue[i]      = (int)2;
                zbAmountValue[i]          = 6 + Mathf.Clamp(DataBase.dataBaseScript.gameDifficulty, 0, 1);
                zbSpawnProbValue[i]       = 2 + Mathf.Clamp(DataBase.dataBaseScript.gameDifficulty, 0, 1);
                    break; // infection
                case 2:
                zbHpValue[i]              = 1 + Mathf.Clamp(DataBase.dataBaseScript.gameDifficulty, 0, 2);
                zbDamageValue[i]          = 0 + Mathf.Clamp(DataBase.dataBaseScript.gameDifficulty, 0, 2);
                // Speed index 1 at difficulty 0 and 2 from difficulty 1 up, so ChangeZombieSpeed
                // stages 4 and then 9.
                zbSpeedValue[i]           = 1 + Mathf.Clamp(DataBase.dataBaseScript.gameDifficulty, 0, 1);
                zbStrengthValue[i]        = (int)4;
                zbRewardValue[i]          = (int)3;
                zbSpecificityValue[i]     = (int)5;
                zbAggressionValue[i]      = (int)2;
                zbAmountValue[i]          = 6 + Mathf.Clamp(DataBase.dataBaseScript.gameDifficulty, 0, 1);
                zbSpawnProbValue[i]       = 2 + Mathf.Clamp(DataBase.dataBaseScript.gameDifficulty, 0, 1);
                    break; // evolution 1
                case 3:
                // HP index 3 plus the clamped difficulty: 3, 4, 5.
                zbHpValue[i]              = 3 + Mathf.Clamp(DataBase.dataBaseScript.gameDifficulty, 0, 2);
                zbDamageValue[i]          = 0 + Mathf.Clamp(DataBase.dataBaseScript.gameDifficulty, 0, 2);
                zbSpeedValue[i]           = Mathf.Clamp(DataBase.dataBaseScript.gameDifficulty, 1, 2);
                zbStrengthValue[i]        = (int)4;
                zbRewardValue[i]          = (int)4;
                zbSpecificityValue[i]     = (int)4;
                zbAggressionValue[i]      = (int)2;
                zbAmountValue[i]          = 4 + Mathf.Clamp(DataBase.dataBaseScript.gameDifficulty, 0, 2);
                // 1 plus the difficulty clamped to 0..1: spawn probability index 1 at difficulty 0
                // and 2 from 1 up.
                zbSpawnProbValue[i]       = 1 + Mathf.Clamp(DataBase.dataBaseScript.gameDifficulty, 0, 1);
                    break; // evolution 2
                case 4:
                zbHpValue[i]              = (int)1;
                zbDamageValue[i]          = 0 + Mathf.Clamp(DataBase.dataBaseScript.gameDifficulty, 0, 2);
                zbSpeedValue[i]           = 1 + Mathf.Clamp(DataBase.dataBaseScript.gameDifficulty, 0, 1);
                zbStrengthValue[i]        = (int)1;
                zbRewardValue[i]          = (int)1;
                zbSpecificityValue[i]     = (int)0;
                zbAggressionValue[i]      = (int)2;
                zbAmountValue[i]          = (int)0;
                zbSpawnProbValue[i]       = (int)0;
                    break; // powerful
            }
        }
        // humans
        for(int i = 0 ; i < huTypeAmount; i++)
        {
            switch(i)
            {
                case 0:
                // The human table matches the multiplayer survival one entry for entry.
                huWeaponValue[i]           = (int)14;
                huWeaponSecValue[i]        = (int)10;
                huResistanceValue[i]       = (int)5;
                huSpecificityValue[i]      = (int)0;
                huAiBehaviourValue[i]      = (int)1;
                huAmountValue[i]           = (int)2;
                huSpawnProbValue[i]        = (int)13;
                    break; // pacifist
                case 1:
                huWeaponValue[i]           = (int)9;
                huWeaponSecValue[i]        = (int)19;
                huResistanceValue[i]       = (int)5;
                huSpecificityValue[i]      = (int)0;
                huAiBehaviourValue[i]      = (int)1;
                huAmountValue[i]           = (int)1;
                huSpawnProbValue[i]        = (int)13;
                    break; // rifle
                case 2:
                huWeaponValue[i]           = (int)6;
                huWeaponSecValue[i]        = (int)2;
                huResistanceValue[i]       = (int)5;
                huSpecificityValue[i]      = (int)0;
                huAiBehaviourValue[i]      = (int)1;
                huAmountValue[i]           = (int)0;
                huSpawnProbValue[i]        = (int)0;
                    break; // shot gun
                case 3:
                huWeaponValue[i]           = (int)7;
                huWeaponSecValue[i]        = (int)11;
                huResistanceValue[i]       = (int)5;
                huSpecificityValue[i]      = (int)0;
                huAiBehaviourValue[i]      = (int)1;
                huAmountValue[i]           = (int)0;
                huSpawnProbValue[i]        = (int)0;
                    break; // pistol
                case 4:
                huWeaponValue[i]           = (int)22;
                huWeaponSecValue[i]        = (int)10;
                huResistanceValue[i]       = (int)5;
                huSpecificityValue[i]      = (int)0;
                huAiBehaviourValue[i]      = (int)1;
                huAmountValue[i]           = (int)0;
                huSpawnProbValue[i]        = (int)0;
                    break; // warrior
            }
        }
        for (int i = 0; i < zbTypeAmount; i++)
        {
            zbType = i;
            zbHpDD.value              = zbHpValue[i];
            zbDamageDD.value          = zbDamageValue[i];
            zbSpeedDD.value           = zbSpeedValue[i];
            zbStrengthDD.value        = zbStrengthValue[i];
            zbRewardDD.value          = zbRewardValue[i];
            zbSpecificityDD.value     = zbSpecificityValue[i];
            zbAggressionDD.value      = zbAggressionValue[i];
            zbAmountDD.value          = zbAmountValue[i];
            zbSpawnProbDD.value       = zbSpawnProbValue[i];

            ChangeZombieHp(zbHpDD);
            ChangeZombieDamage(zbDamageDD);
            ChangeZombieSpeed(zbSpeedDD);
            ChangeZombieStrength(zbStrengthDD);
            ChangeZombieReward(zbRewardDD);
            ChangeZombieSpecificity(zbSpecificityDD);
            ChangeZombieAggression(zbAggressionDD);
            ChangeZombieAmount(zbAmountDD);
            ChangeZombieSpawnProbe(zbSpawnProbDD);
        }
        for (int i = 0; i < huTypeAmount; i++)
        {
            huType = i;
            huWeaponDD.value          = huWeaponValue[i];
            huWeaponSecDD.value       = huWeaponSecValue[i];
            huResistanceDD.value      = huResistanceValue[i];
            huSpecificityDD.value     = huSpecificityValue[i];
            huAiBehaviourDD.value     = huAiBehaviourValue[i];
            huAmountDD.value          = huAmountValue[i];
            huSpawnProbDD.value       = huSpawnProbValue[i];

            ChangeHumanWeapon(huWeaponDD);
            ChangeHumanWeaponSec(huWeaponSecDD);
            ChangeHumanResistance(huResistanceDD);
            ChangeHumanSpecificity(huSpecificityDD);
            ChangeHumanAiBehaviour(huAiBehaviourDD);
            ChangeHumanAmount(huAmountDD);
            ChangeHumanSpawnProb(huSpawnProbDD);
        };
        zbType = 0;
        huType = 0;

        // The type dropdowns are moved to their last index and then to 0, as at the end of every
        // table, so the final selection always registers as a change.
        zbTypeDD.value = zbTypeAmount - 1;
        huTypeDD.value = huTypeAmount - 1;

        zbTypeDD.value = 0;
        huTypeDD.value = 0;
    }
    /// <summary>
    /// Checkpoint differs from survival mainly in victory index 2, which stages HuCaptured.
    /// ResetRound turns that into checkpoints, active obstacles and a re-enabled system spawner,
    /// and RestartRound then creates the helicopter. Timeover and weaponSpawn both use index 2
    /// here.
    /// </summary>
    private void SwitchToCheckPointPreset()
    {
        timeDD.value                  = (int)3;
        infectionDD.value             = (int)0;
        spawnLocDD.value              = (int)0;
        maxUnitsAmountDD.value        = (int)2;
        victoryTriggerDD.value        = (int)2;
        defeatTriggerDD.value         = (int)1;
        timeoverDD.value              = (int)2;
        weaponSpawnDD.value           = (int)2;
        freeSpawnUnitDD.value         = (int)1;
        showHpDD.value                = (int)0;
        weightGrowDD.value            = (int)2;
        difficultyDD.value            = (int)3;
        zbStartTimeDD.value           = (int)1;
        // The zombie total uses a fixed index 7 here, not the difficulty-scaled one used by
        // survival.
        zbTotalAmountDD.value         = (int)7;
        zbAmountPerWaveDD.value       = (int)2;
        zbSpawnRateDD.value           = (int)1;
        huStartTimeDD.value           = (int)1;
        huTotalAmountDD.value         = (int)2;
        huAmountPerWaveDD.value       = (int)2;
        huSpawnRateDD.value           = (int)0;

        // zombies
        for (int i = 0; i < zbTypeAmount; i++)
        {
            switch (i)
            {
                case 0:
                // The type 0 formulas match survival: HP index 3, 5, 7 and damage index equal to
                // the clamped difficulty.
                zbHpValue[i]              = 3 + Mathf.Clamp(DataBase.dataBaseScript.gameDifficulty, 0, 2) * 2;
                zbDamageValue[i]          = Mathf.Clamp(DataBase.dataBaseScript.gameDifficulty, 0, 2);
                zbSpeedValue[i]           = (int)2;
                zbStrengthValue[i]        = (int)2;
                zbRewardValue[i]          = (int)5;
                zbSpecificityValue[i]     = (int)3;
                zbAggressionValue[i]      = (int)2;
                zbAmountValue[i]          = 4 + Mathf.Clamp(DataBase.dataBaseScript.gameDifficulty, 0, 2);
                zbSpawnProbValue[i]       = 0 + Mathf.Clamp(DataBase.dataBaseScript.gameDifficulty, 0, 1) * 2;
                    break; // normal
                case 1:
                zbHpValue[i]              = 4 + Mathf.Clamp(DataBase.dataBaseScript.gameDifficulty, 0, 2);
                zbDamageValue[i]          = 0 + Mathf.Clamp(DataBase.dataBaseScript.gameDifficulty, 0, 2);
                // Type 1's speed index is fixed at 2 here, which ChangeZombieSpeed stages as 9,
                // instead of following difficulty as in survival.
                zbSpeedValue[i]           = (int)2;
                zbStrengthValue[i]        = (int)4;
                zbRewardValue[i]          = (int)4;
                zbSpecificityValue[i]     = (int)2;
                zbAggressionValue[i]      = (int)2;
                zbAmountValue[i]          = 6 + Mathf.Clamp(DataBase.dataBaseScript.gameDifficulty, 0, 1);
                zbSpawnProbValue[i]       = 2 + Mathf.Clamp(DataBase.dataBaseScript.gameDifficulty, 0, 1);
                    break; // infection
                case 2:
                zbHpValue[i]              = 2 + Mathf.Clamp(DataBase.dataBaseScript.gameDifficulty, 0, 2);
                zbDamageValue[i]          = 0 + Mathf.Clamp(DataBase.dataBaseScript.gameDifficulty, 0, 2);
                zbSpeedValue[i]           = (int)2;
                zbStrengthValue[i]        = (int)4;
                zbRewardValue[i]          = (int)3;
                zbSpecificityValue[i]     = (int)5;
                zbAggressionValue[i]      = (int)2;
                zbAmountValue[i]          = 6 + Mathf.Clamp(DataBase.dataBaseScript.gameDifficulty, 0, 1);
                zbSpawnProbValue[i]       = 2 + Mathf.Clamp(DataBase.dataBaseScript.gameDifficulty, 0, 1);
                    break; // evolution 1
                case 3:
                // Type 3's HP index starts one above survival: 7, 8 and 9 for difficulty 0, 1 and
                // 2.
                zbHpValue[i]              = 7 + Mathf.Clamp(DataBase.dataBaseScript.gameDifficulty, 0, 2);
                zbDamageValue[i]          = 0 + Mathf.Clamp(DataBase.dataBaseScript.gameDifficulty, 0, 2);
                zbSpeedValue[i]           = (int)2;
                zbStrengthValue[i]        = (int)4;
                zbRewardValue[i]          = (int)4;
                zbSpecificityValue[i]     = (int)4;
                zbAggressionValue[i]      = (int)2;
                zbAmountValue[i]          = 4 + Mathf.Clamp(DataBase.dataBaseScript.gameDifficulty, 0, 2);
                // Spawn probability clamps to 0..2 here rather than 0..1, giving indices 1, 2 and
                // 3.
                zbSpawnProbValue[i]       = 1 + Mathf.Clamp(DataBase.dataBaseScript.gameDifficulty, 0, 2);
                    break; // evolution 2
                case 4:
                zbHpValue[i]              = (int)1;
                zbDamageValue[i]          = 0 + Mathf.Clamp(DataBase.dataBaseScript.gameDifficulty, 0, 2);
                zbSpeedValue[i]           = 1 + Mathf.Clamp(DataBase.dataBaseScript.gameDifficulty, 0, 1);
                zbStrengthValue[i]        = (int)1;
                zbRewardValue[i]          = (int)1;
                zbSpecificityValue[i]     = (int)0;
                zbAggressionValue[i]      = (int)2;
                zbAmountValue[i]          = (int)0;
                zbSpawnProbValue[i]       = (int)0;
                    break; // powerful
            }
        }
        // humans
        for(int i = 0 ; i < huTypeAmount; i++)
        {
            switch(i)
            {
                case 0:
                // Compared with survival, human types 0 and 1 exchange primary weapon indices 9
                // and 14. Type 0's secondary becomes index 1, and type 1's amount index rises to
                // 2.
                huWeaponValue[i]           = (int)9;
                huWeaponSecValue[i]        = (int)1;
                huResistanceValue[i]       = (int)5;
                huSpecificityValue[i]      = (int)0;
                huAiBehaviourValue[i]      = (int)1;
                huAmountValue[i]           = (int)2;
                huSpawnProbValue[i]        = (int)13;
                    break; 
                case 1:
                huWeaponValue[i]           = (int)14;
                huWeaponSecValue[i]        = (int)19;
                huResistanceValue[i]       = (int)5;
                huSpecificityValue[i]      = (int)0;
                huAiBehaviourValue[i]      = (int)1;
                huAmountValue[i]           = (int)2;
                huSpawnProbValue[i]        = (int)13;
                    break; 
                case 2:
                huWeaponValue[i]           = (int)6;
                huWeaponSecValue[i]        = (int)2;
                huResistanceValue[i]       = (int)5;
                huSpecificityValue[i]      = (int)0;
                huAiBehaviourValue[i]      = (int)1;
                huAmountValue[i]           = (int)0;
                huSpawnProbValue[i]        = (int)0;
                    break; 
                case 3:
                huWeaponValue[i]           = (int)7;
                huWeaponSecValue[i]        = (int)11;
                huResistanceValue[i]       = (int)5;
                huSpecificityValue[i]      = (int)0;
                huAiBehaviourValue[i]      = (int)1;
                huAmountValue[i]           = (int)0;
                huSpawnProbValue[i]        = (int)0;
                    break; 
                case 4:
                huWeaponValue[i]           = (int)22;
                huWeaponSecValue[i]        = (int)10;
                huResistanceValue[i]       = (int)5;
                huSpecificityValue[i]      = (int)0;
                huAiBehaviourValue[i]      = (int)1;
                huAmountValue[i]           = (int)0;
                huSpawnProbValue[i]        = (int)0;
                    break;
            }
        }
        // The replay through the handlers stages every type's stats from the indices chosen above.
        for (int i = 0; i < zbTypeAmount; i++)
        {
            zbType = i;
            zbHpDD.value              = zbHpValue[i];
            zbDamageDD.value          = zbDamageValue[i];
            zbSpeedDD.value           = zbSpeedValue[i];
            zbStrengthDD.value        = zbStrengthValue[i];
            zbRewardDD.value          = zbRewardValue[i];
            zbSpecificityDD.value     = zbSpecificityValue[i];
            zbAggressionDD.value      = zbAggressionValue[i];
            zbAmountDD.value          = zbAmountValue[i];
            zbSpawnProbDD.value       = zbSpawnProbValue[i];

            ChangeZombieHp(zbHpDD);
            ChangeZombieDamage(zbDamageDD);
            ChangeZombieSpeed(zbSpeedDD);
            ChangeZombieStrength(zbStrengthDD);
            ChangeZombieReward(zbRewardDD);
            ChangeZombieSpecificity(zbSpecificityDD);
            ChangeZombieAggression(zbAggressionDD);
            ChangeZombieAmount(zbAmountDD);
            ChangeZombieSpawnProbe(zbSpawnProbDD);
        }
        for (int i = 0; i < huTypeAmount; i++)
        {
            huType = i;
            huWeaponDD.value          = huWeaponValue[i];
            huWeaponSecDD.value       = huWeaponSecValue[i];
            huResistanceDD.value      = huResistanceValue[i];
            huSpecificityDD.value     = huSpecificityValue[i];
            huAiBehaviourDD.value     = huAiBehaviourValue[i];
            huAmountDD.value          = huAmountValue[i];
            huSpawnProbDD.value       = huSpawnProbValue[i];

            ChangeHumanWeapon(huWeaponDD);
            ChangeHumanWeaponSec(huWeaponSecDD);
            ChangeHumanResistance(huResistanceDD);
            ChangeHumanSpecificity(huSpecificityDD);
            ChangeHumanAiBehaviour(huAiBehaviourDD);
            ChangeHumanAmount(huAmountDD);
            ChangeHumanSpawnProb(huSpawnProbDD);
        };
        zbType = 0;
        huType = 0;

        // The last-then-first bounce ends on type 0 for both type dropdowns, as in every other
        // table.
        zbTypeDD.value = zbTypeAmount - 1;
        huTypeDD.value = huTypeAmount - 1;

        zbTypeDD.value = 0;
        huTypeDD.value = 0;
    }
    /// <summary>
    /// Solo checkpoint keeps the victory, defeat and timeover indices of the multiplayer table. It
    /// sets weaponSpawn and human total amount to 0 and uses lower zombie HP formulas.
    /// </summary>
    private void SwitchToCheckPointSoloPreset()
    {
        timeDD.value                  = (int)3;
        infectionDD.value             = (int)0;
        spawnLocDD.value              = (int)0;
        maxUnitsAmountDD.value        = (int)2;
        victoryTriggerDD.value        = (int)2;
        defeatTriggerDD.value         = (int)1;
        timeoverDD.value              = (int)2;
        weaponSpawnDD.value           = (int)0;
        freeSpawnUnitDD.value         = (int)1;
        showHpDD.value                = (int)0;
        weightGrowDD.value            = (int)2;
        difficultyDD.value            = (int)3;
        zbStartTimeDD.value           = (int)1;
        zbTotalAmountDD.value         = (int)7;
        zbAmountPerWaveDD.value       = (int)2;
        zbSpawnRateDD.value           = (int)1;
        huStartTimeDD.value           = (int)1;
        huTotalAmountDD.value         = (int)0;
        huAmountPerWaveDD.value       = (int)2;
        huSpawnRateDD.value           = (int)0;

        // zombies
        for (int i = 0; i < zbTypeAmount; i++)
        {
            switch (i)
            {
                case 0:
                // HP index 1 plus twice the clamped difficulty: 1, 3, 5.
                zbHpValue[i]              = 1 + Mathf.Clamp(DataBase.dataBaseScript.gameDifficulty, 0, 2) * 2;
                zbDamageValue[i]          = Mathf.Clamp(DataBase.dataBaseScript.gameDifficulty, 0, 2);
                zbSpeedValue[i]           = (int)2;
                zbStrengthValue[i]        = (int)2;
                zbRewardValue[i]          = (int)5;
                zbSpecificityValue[i]     = (int)3;
                zbAggressionValue[i]      = (int)2;
                zbAmountValue[i]          = 4 + Mathf.Clamp(DataBase.dataBaseScript.gameDifficulty, 0, 2);
                zbSpawnProbValue[i]       = 0 + Mathf.Clamp(DataBase.dataBaseScript.gameDifficulty, 0, 1) * 2;
                    break; // normal
                case 1:
                zbHpValue[i]              = 1 + Mathf.Clamp(DataBase.dataBaseScript.gameDifficulty, 0, 2);
                zbDamageValue[i]          = 0 + Mathf.Clamp(DataBase.dataBaseScript.gameDifficulty, 0, 1);
                // Speed index 1 plus the difficulty clamped to 0..1, giving staged speed 4 at
                // difficulty 0 and 9 from difficulty 1 up.
                zbSpeedValue[i]           = 1 + Mathf.Clamp(DataBase.dataBaseScript.gameDifficulty, 0, 1);
                zbStrengthValue[i]        = (int)4;
                zbRewardValue[i]          = (int)4;
                zbSpecificityValue[i]     = (int)2;
                zbAggressionValue[i]      = (int)2;
                zbAmountValue[i]          = 6 + Mathf.Clamp(DataBase.dataBaseScript.gameDifficulty, 0, 1);
                zbSpawnProbValue[i]       = 2 + Mathf.Clamp(DataBase.dataBaseScript.gameDifficulty, 0, 1);
                    break; // infection
                case 2:
                zbHpValue[i]              = 1 + Mathf.Clamp(DataBase.dataBaseScript.gameDifficulty, 0, 2);
                zbDamageValue[i]          = 0 + Mathf.Clamp(DataBase.dataBaseScript.gameDifficulty, 0, 2);
                zbSpeedValue[i]           = 1 + Mathf.Clamp(DataBase.dataBaseScript.gameDifficulty, 0, 1);
                zbStrengthValue[i]        = (int)4;
                zbRewardValue[i]          = (int)3;
                zbSpecificityValue[i]     = (int)5;
                zbAggressionValue[i]      = (int)2;
                zbAmountValue[i]          = 6 + Mathf.Clamp(DataBase.dataBaseScript.gameDifficulty, 0, 1);
                zbSpawnProbValue[i]       = 2 + Mathf.Clamp(DataBase.dataBaseScript.gameDifficulty, 0, 1);
                    break; // evolution 1
                case 3:
                // HP index 4 plus the clamped difficulty: 4, 5, 6.
                zbHpValue[i]              = 4 + Mathf.Clamp(DataBase.dataBaseScript.gameDifficulty, 0, 2);
                zbDamageValue[i]          = 0 + Mathf.Clamp(DataBase.dataBaseScript.gameDifficulty, 0, 2);
                zbSpeedValue[i]           = 1 + Mathf.Clamp(DataBase.dataBaseScript.gameDifficulty, 0, 1);
                zbStrengthValue[i]        = (int)4;
                zbRewardValue[i]          = (int)4;
                zbSpecificityValue[i]     = (int)4;
                zbAggressionValue[i]      = (int)2;
                zbAmountValue[i]          = 4 + Mathf.Clamp(DataBase.dataBaseScript.gameDifficulty, 0, 2);
                // Spawn probability clamps to 0..2 here, giving indices 1, 2, 3.
                zbSpawnProbValue[i]       = 1 + Mathf.Clamp(DataBase.dataBaseScript.gameDifficulty, 0, 2);
                    break; // evolution 2
                case 4:
                zbHpValue[i]              = (int)1;
                zbDamageValue[i]          = 0 + Mathf.Clamp(DataBase.dataBaseScript.gameDifficulty, 0, 2);
                zbSpeedValue[i]           = 1 + Mathf.Clamp(DataBase.dataBaseScript.gameDifficulty, 0, 1);
                zbStrengthValue[i]        = (int)1;
                zbRewardValue[i]          = (int)1;
                zbSpecificityValue[i]     = (int)0;
                zbAggressionValue[i]      = (int)2;
                zbAmountValue[i]          = (int)0;
                zbSpawnProbValue[i]       = (int)0;
                    break; // powerful
            }
        }
        // humans
        for(int i = 0 ; i < huTypeAmount; i++)
        {
            switch(i)
            {
                case 0:
                // The human table matches the multiplayer checkpoint one.
                huWeaponValue[i]           = (int)9;
                huWeaponSecValue[i]        = (int)1;
                huResistanceValue[i]       = (int)5;
                huSpecificityValue[i]      = (int)0;
                huAiBehaviourValue[i]      = (int)1;
                huAmountValue[i]           = (int)2;
                huSpawnProbValue[i]        = (int)13;
                    break; 
                case 1:
                huWeaponValue[i]           = (int)14;
                huWeaponSecValue[i]        = (int)19;
                huResistanceValue[i]       = (int)5;
                huSpecificityValue[i]      = (int)0;
                huAiBehaviourValue[i]      = (int)1;
                huAmountValue[i]           = (int)2;
                huSpawnProbValue[i]        = (int)13;
                    break; 
                case 2:
                huWeaponValue[i]           = (int)6;
                huWeaponSecValue[i]        = (int)2;
                huResistanceValue[i]       = (int)5;
                huSpecificityValue[i]      = (int)0;
                huAiBehaviourValue[i]      = (int)1;
                huAmountValue[i]           = (int)0;
                huSpawnProbValue[i]        = (int)0;
                    break; 
                case 3:
                huWeaponValue[i]           = (int)7;
                huWeaponSecValue[i]        = (int)11;
                huResistanceValue[i]       = (int)5;
                huSpecificityValue[i]      = (int)0;
                huAiBehaviourValue[i]      = (int)1;
                huAmountValue[i]           = (int)0;
                huSpawnProbValue[i]        = (int)0;
                    break; 
                case 4:
                huWeaponValue[i]           = (int)22;
                huWeaponSecValue[i]        = (int)10;
                huResistanceValue[i]       = (int)5;
                huSpecificityValue[i]      = (int)0;
                huAiBehaviourValue[i]      = (int)1;
                huAmountValue[i]           = (int)0;
                huSpawnProbValue[i]        = (int)0;
                    break;
            }
        }
        // Same direct replay through the handlers, so staged stats exist even where a dropdown's
        // index did not change.
        for (int i = 0; i < zbTypeAmount; i++)
        {
            zbType = i;
            zbHpDD.value              = zbHpValue[i];
            zbDamageDD.value          = zbDamageValue[i];
            zbSpeedDD.value           = zbSpeedValue[i];
            zbStrengthDD.value        = zbStrengthValue[i];
            zbRewardDD.value          = zbRewardValue[i];
            zbSpecificityDD.value     = zbSpecificityValue[i];
            zbAggressionDD.value      = zbAggressionValue[i];
            zbAmountDD.value          = zbAmountValue[i];
            zbSpawnProbDD.value       = zbSpawnProbValue[i];

            ChangeZombieHp(zbHpDD);
            ChangeZombieDamage(zbDamageDD);
            ChangeZombieSpeed(zbSpeedDD);
            ChangeZombieStrength(zbStrengthDD);
            ChangeZombieReward(zbRewardDD);
            ChangeZombieSpecificity(zbSpecificityDD);
            ChangeZombieAggression(zbAggressionDD);
            ChangeZombieAmount(zbAmountDD);
            ChangeZombieSpawnProbe(zbSpawnProbDD);
        }
        for (int i = 0; i < huTypeAmount; i++)
        {
            huType = i;
            huWeaponDD.value          = huWeaponValue[i];
            huWeaponSecDD.value       = huWeaponSecValue[i];
            huResistanceDD.value      = huResistanceValue[i];
            huSpecificityDD.value     = huSpecificityValue[i];
            huAiBehaviourDD.value     = huAiBehaviourValue[i];
            huAmountDD.value          = huAmountValue[i];
            huSpawnProbDD.value       = huSpawnProbValue[i];
            
            ChangeHumanWeapon(huWeaponDD);
            ChangeHumanWeaponSec(huWeaponSecDD);
            ChangeHumanResistance(huResistanceDD);
            ChangeHumanSpecificity(huSpecificityDD);
            ChangeHumanAiBehaviour(huAiBehaviourDD);
            ChangeHumanAmount(huAmountDD);
            ChangeHumanSpawnProb(huSpawnProbDD);
        };
        zbType = 0;
        huType = 0;

        // Bouncing each type dropdown makes the final assignment of 0 a genuine value change.
        zbTypeDD.value = zbTypeAmount - 1;
        huTypeDD.value = huTypeAmount - 1;

        zbTypeDD.value = 0;
        huTypeDD.value = 0;
    }
    /// <summary>
    /// infectionDD index 0 stages infection as off in this table too. Victory index 3 stages
    /// HuEvacuated, so ResetRound creates gates, activates the evacuation obstacles and turns
    /// evacuation mode on. showHp index 1 shows HP and weightGrow uses index 1.
    /// </summary>
    private void SwitchToInfectionPreset()
    {
        timeDD.value                  = (int)3;
        infectionDD.value             = (int)0;
        spawnLocDD.value              = (int)2;
        maxUnitsAmountDD.value        = (int)2;
        victoryTriggerDD.value        = (int)3;
        defeatTriggerDD.value         = (int)1;
        timeoverDD.value              = (int)2;
        weaponSpawnDD.value           = (int)3;
        freeSpawnUnitDD.value         = (int)1;
        showHpDD.value                = (int)1;
        weightGrowDD.value            = (int)1;
        difficultyDD.value            = (int)3;
        zbStartTimeDD.value           = (int)4;
        zbTotalAmountDD.value         = (int)8;
        zbAmountPerWaveDD.value       = (int)1;
        // Zombie spawn rate index 5, the highest of the fixed indices set among these tables apart
        // from Hunt's.
        zbSpawnRateDD.value           = (int)5;
        huStartTimeDD.value           = (int)1;
        huTotalAmountDD.value         = (int)4;
        huAmountPerWaveDD.value       = (int)3;
        huSpawnRateDD.value           = (int)0;

        // zombies
        for (int i = 0; i < zbTypeAmount; i++)
        {
            switch (i)
            {
                case 0:
                // For types 0 to 3 the HP index is 6 plus the clamped difficulty (6, 7, 8). Type 4
                // starts at 8 (8, 9, 10).
                zbHpValue[i]              = 6 + Mathf.Clamp(DataBase.dataBaseScript.gameDifficulty, 0, 2);
                zbDamageValue[i]          = 1 + Mathf.Clamp(DataBase.dataBaseScript.gameDifficulty, 0, 2);
                zbSpeedValue[i]           = (int)2;
                zbStrengthValue[i]        = (int)3;
                zbRewardValue[i]          = (int)6;
                zbSpecificityValue[i]     = (int)0;
                zbAggressionValue[i]      = (int)2;
                zbAmountValue[i]          = (int)4;
                // Type 0 uses a fixed spawn probability index of 13 here, not one scaled by
                // difficulty.
                zbSpawnProbValue[i]       = (int)13;
                    break; // normal
                case 1:
                zbHpValue[i]              = 6 + Mathf.Clamp(DataBase.dataBaseScript.gameDifficulty, 0, 2);
                zbDamageValue[i]          = 0 + Mathf.Clamp(DataBase.dataBaseScript.gameDifficulty, 0, 2);
                zbSpeedValue[i]           = (int)2;
                zbStrengthValue[i]        = (int)5;
                zbRewardValue[i]          = (int)6;
                zbSpecificityValue[i]     = (int)2;
                zbAggressionValue[i]      = (int)2;
                zbAmountValue[i]          = (int)8;
                zbSpawnProbValue[i]       = (int)6;
                    break; // infection
                case 2:
                zbHpValue[i]              = 6 + Mathf.Clamp(DataBase.dataBaseScript.gameDifficulty, 0, 2);
                // Damage index 1 plus twice the clamped difficulty: 1, 3 and 5.
                zbDamageValue[i]          = 1 + Mathf.Clamp(DataBase.dataBaseScript.gameDifficulty, 0, 2) * 2;
                zbSpeedValue[i]           = (int)2;
                zbStrengthValue[i]        = (int)5;
                zbRewardValue[i]          = (int)6;
                zbSpecificityValue[i]     = (int)3;
                zbAggressionValue[i]      = (int)2;
                // The difficulty clamped to 0..1 times 8: type 2's amount index is 0 at difficulty
                // 0 and 8 from difficulty 1 up.
                zbAmountValue[i]          = 0 + Mathf.Clamp(DataBase.dataBaseScript.gameDifficulty, 0, 1) * 8;
                zbSpawnProbValue[i]       = (int)7;
                    break; // evolution 1
                case 3:
                zbHpValue[i]              = 6 + Mathf.Clamp(DataBase.dataBaseScript.gameDifficulty, 0, 2);
                zbDamageValue[i]          = 1 + Mathf.Clamp(DataBase.dataBaseScript.gameDifficulty, 0, 2) * 2;
                zbSpeedValue[i]           = (int)2;
                zbStrengthValue[i]        = (int)5;
                zbRewardValue[i]          = (int)6;
                zbSpecificityValue[i]     = (int)5;
                zbAggressionValue[i]      = (int)2;
                zbAmountValue[i]          = (int)8;
                zbSpawnProbValue[i]       = (int)7;
                    break; // evolution 2
                case 4:
                zbHpValue[i]              = 8 + Mathf.Clamp(DataBase.dataBaseScript.gameDifficulty, 0, 2);
                zbDamageValue[i]          = 1 + Mathf.Clamp(DataBase.dataBaseScript.gameDifficulty, 0, 2) * 2;
                zbSpeedValue[i]           = (int)2;
                zbStrengthValue[i]        = (int)5;
                zbRewardValue[i]          = (int)6;
                zbSpecificityValue[i]     = (int)4;
                zbAggressionValue[i]      = (int)2;
                zbAmountValue[i]          = (int)0;
                zbSpawnProbValue[i]       = (int)0;
                    break; // powerful
            }
        }
        // humans
        for(int i = 0 ; i < huTypeAmount; i++)
        {
            switch(i)
            {
                case 0:
                huWeaponValue[i]           = (int)14;
                huWeaponSecValue[i]        = (int)10;
                huResistanceValue[i]       = (int)5;
                huSpecificityValue[i]      = (int)0;
                huAiBehaviourValue[i]      = (int)1;
                huAmountValue[i]           = (int)2;
                huSpawnProbValue[i]        = (int)13;
                    break; // pacifist
                case 1:
                huWeaponValue[i]           = (int)9;
                huWeaponSecValue[i]        = (int)19;
                huResistanceValue[i]       = (int)5;
                huSpecificityValue[i]      = (int)0;
                huAiBehaviourValue[i]      = (int)1;
                huAmountValue[i]           = (int)2;
                huSpawnProbValue[i]        = (int)13;
                    break; // rifle
                case 2:
                huWeaponValue[i]           = (int)6;
                huWeaponSecValue[i]        = (int)2;
                huResistanceValue[i]       = (int)5;
                huSpecificityValue[i]      = (int)0;
                huAiBehaviourValue[i]      = (int)1;
                // Unlike the survival and checkpoint tables, human types 2 and 3 get amount index
                // 2 and spawn probability index 13 here, the same as types 0 and 1. Only type 4
                // stays at 0.
                huAmountValue[i]           = (int)2;
                huSpawnProbValue[i]        = (int)13;
                    break; // shot gun
                case 3:
                huWeaponValue[i]           = (int)7;
                huWeaponSecValue[i]        = (int)11;
                huResistanceValue[i]       = (int)5;
                huSpecificityValue[i]      = (int)0;
                huAiBehaviourValue[i]      = (int)1;
                huAmountValue[i]           = (int)2;
                huSpawnProbValue[i]        = (int)13;
                    break; // pistol
                case 4:
                huWeaponValue[i]           = (int)22;
                huWeaponSecValue[i]        = (int)10;
                huResistanceValue[i]       = (int)5;
                huSpecificityValue[i]      = (int)0;
                huAiBehaviourValue[i]      = (int)1;
                huAmountValue[i]           = (int)0;
                huSpawnProbValue[i]        = (int)0;
                    break; // warrior
            }
        }
        // Replays the zombie indices above through the handlers for each type in turn.
        for (int i = 0; i < zbTypeAmount; i++)
        {
            zbType = i;
            zbHpDD.value              = zbHpValue[i];
            zbDamageDD.value          = zbDamageValue[i];
            zbSpeedDD.value           = zbSpeedValue[i];
            zbStrengthDD.value        = zbStrengthValue[i];
            zbRewardDD.value          = zbRewardValue[i];
            zbSpecificityDD.value     = zbSpecificityValue[i];
            zbAggressionDD.value      = zbAggressionValue[i];
            zbAmountDD.value          = zbAmountValue[i];
            zbSpawnProbDD.value       = zbSpawnProbValue[i];

            ChangeZombieHp(zbHpDD);
            ChangeZombieDamage(zbDamageDD);
            ChangeZombieSpeed(zbSpeedDD);
            ChangeZombieStrength(zbStrengthDD);
            ChangeZombieReward(zbRewardDD);
            ChangeZombieSpecificity(zbSpecificityDD);
            ChangeZombieAggression(zbAggressionDD);
            ChangeZombieAmount(zbAmountDD);
            ChangeZombieSpawnProbe(zbSpawnProbDD);
        }
        for (int i = 0; i < huTypeAmount; i++)
        {
            huType = i;
            huWeaponDD.value          = huWeaponValue[i];
            huWeaponSecDD.value       = huWeaponSecValue[i];
            huResistanceDD.value      = huResistanceValue[i];
            huSpecificityDD.value     = huSpecificityValue[i];
            huAiBehaviourDD.value     = huAiBehaviourValue[i];
            huAmountDD.value          = huAmountValue[i];
            huSpawnProbDD.value       = huSpawnProbValue[i];

            ChangeHumanWeapon(huWeaponDD);
            ChangeHumanWeaponSec(huWeaponSecDD);
            ChangeHumanResistance(huResistanceDD);
            ChangeHumanSpecificity(huSpecificityDD);
            ChangeHumanAiBehaviour(huAiBehaviourDD);
            ChangeHumanAmount(huAmountDD);
            ChangeHumanSpawnProb(huSpawnProbDD);
        };
        zbType = 0;
        huType = 0;

        // Moving each type dropdown to its last index first makes sure the final 0 is seen as a
        // change.
        zbTypeDD.value = zbTypeAmount - 1;
        huTypeDD.value = huTypeAmount - 1;

        zbTypeDD.value = 0;
        huTypeDD.value = 0;
    }
    /// <summary>
    /// Solo infection lowers maxUnitsAmount to index 1, sets weaponSpawn and human total amount to
    /// 0, and uses lower zombie HP indices. Type 0's HP is a fixed index 1 regardless of
    /// difficulty.
    /// </summary>
    private void SwitchToInfectionSoloPreset()
    {
        timeDD.value                  = (int)3;
        infectionDD.value             = (int)0;
        spawnLocDD.value              = (int)2;
        maxUnitsAmountDD.value        = (int)1;
        victoryTriggerDD.value        = (int)3;
        defeatTriggerDD.value         = (int)1;
        timeoverDD.value              = (int)2;
        weaponSpawnDD.value           = (int)0;
        freeSpawnUnitDD.value         = (int)1;
        showHpDD.value                = (int)1;
        weightGrowDD.value            = (int)1;
        difficultyDD.value            = (int)3;
        zbStartTimeDD.value           = (int)4;
        zbTotalAmountDD.value         = (int)8;
        zbAmountPerWaveDD.value       = (int)1;
        zbSpawnRateDD.value           = (int)5;
        huStartTimeDD.value           = (int)1;
        huTotalAmountDD.value         = (int)0;
        huAmountPerWaveDD.value       = (int)3;
        huSpawnRateDD.value           = (int)0;

        // zombies
        for (int i = 0; i < zbTypeAmount; i++)
        {
            switch (i)
            {
                case 0:
                zbHpValue[i]              = 1;
                zbDamageValue[i]          = 0 + Mathf.Clamp(DataBase.dataBaseScript.gameDifficulty, 0, 2);
                zbSpeedValue[i]           = (int)2;
                zbStrengthValue[i]        = (int)4;
                zbRewardValue[i]          = (int)6;
                zbSpecificityValue[i]     = (int)0;
                zbAggressionValue[i]      = (int)2;
                zbAmountValue[i]          = (int)4;
                zbSpawnProbValue[i]       = (int)13;
                    break; // normal
                case 1:
                zbHpValue[i]              = 2 + Mathf.Clamp(DataBase.dataBaseScript.gameDifficulty, 0, 2);
                // Type 1's damage clamps to 0..1, so it stays at index 0 or 1.
                zbDamageValue[i]          = 0 + Mathf.Clamp(DataBase.dataBaseScript.gameDifficulty, 0, 1);
                zbSpeedValue[i]           = (int)2;
                zbStrengthValue[i]        = (int)4;
                zbRewardValue[i]          = (int)6;
                zbSpecificityValue[i]     = (int)2;
                zbAggressionValue[i]      = (int)2;
                zbAmountValue[i]          = (int)8;
                zbSpawnProbValue[i]       = (int)4;
                    break; // infection
                case 2:
                zbHpValue[i]              = 2 + Mathf.Clamp(DataBase.dataBaseScript.gameDifficulty, 0, 2);
                zbDamageValue[i]          = 0 + Mathf.Clamp(DataBase.dataBaseScript.gameDifficulty, 0, 2);
                zbSpeedValue[i]           = (int)2;
                zbStrengthValue[i]        = (int)4;
                zbRewardValue[i]          = (int)6;
                zbSpecificityValue[i]     = (int)3;
                zbAggressionValue[i]      = (int)2;
                // The clamped difficulty times 4: type 2's amount index is 0, 4 or 8.
                zbAmountValue[i]          = 0 + Mathf.Clamp(DataBase.dataBaseScript.gameDifficulty, 0, 2) * 4;
                zbSpawnProbValue[i]       = (int)3;
                    break; // evolution 1
                case 3:
                zbHpValue[i]              = 2 + Mathf.Clamp(DataBase.dataBaseScript.gameDifficulty, 0, 2);
                zbDamageValue[i]          = 0 + Mathf.Clamp(DataBase.dataBaseScript.gameDifficulty, 0, 2);
                zbSpeedValue[i]           = (int)2;
                zbStrengthValue[i]        = (int)4;
                zbRewardValue[i]          = (int)6;
                zbSpecificityValue[i]     = (int)5;
                zbAggressionValue[i]      = (int)2;
                zbAmountValue[i]          = (int)8;
                zbSpawnProbValue[i]       = (int)4;
                    break; // evolution 2
                case 4:
                // Types 1 to 4 share HP index 2 plus the clamped difficulty: 2, 3, 4.
                zbHpValue[i]              = 2 + Mathf.Clamp(DataBase.dataBaseScript.gameDifficulty, 0, 2);
                zbDamageValue[i]          = 0 + Mathf.Clamp(DataBase.dataBaseScript.gameDifficulty, 0, 2);
                zbSpeedValue[i]           = (int)2;
                zbStrengthValue[i]        = (int)4;
                zbRewardValue[i]          = (int)6;
                zbSpecificityValue[i]     = (int)4;
                zbAggressionValue[i]      = (int)2;
                zbAmountValue[i]          = (int)0;
                zbSpawnProbValue[i]       = (int)0;
                    break; // powerful
            }
        }
        // humans
        for(int i = 0 ; i < huTypeAmount; i++)
        {
            switch(i)
            {
                case 0:
                // The human table matches the multiplayer infection one.
                huWeaponValue[i]           = (int)14;
                huWeaponSecValue[i]        = (int)10;
                huResistanceValue[i]       = (int)5;
                huSpecificityValue[i]      = (int)0;
                huAiBehaviourValue[i]      = (int)1;
                huAmountValue[i]           = (int)2;
                huSpawnProbValue[i]        = (int)13;
                    break; // pacifist
                case 1:
                huWeaponValue[i]           = (int)9;
                huWeaponSecValue[i]        = (int)19;
                huResistanceValue[i]       = (int)5;
                huSpecificityValue[i]      = (int)0;
                huAiBehaviourValue[i]      = (int)1;
                huAmountValue[i]           = (int)2;
                huSpawnProbValue[i]        = (int)13;
                    break; // rifle
                case 2:
                huWeaponValue[i]           = (int)6;
                huWeaponSecValue[i]        = (int)2;
                huResistanceValue[i]       = (int)5;
                huSpecificityValue[i]      = (int)0;
                huAiBehaviourValue[i]      = (int)1;
                huAmountValue[i]           = (int)2;
                huSpawnProbValue[i]        = (int)13;
                    break; // shot gun
                case 3:
                huWeaponValue[i]           = (int)7;
                huWeaponSecValue[i]        = (int)11;
                huResistanceValue[i]       = (int)5;
                huSpecificityValue[i]      = (int)0;
                huAiBehaviourValue[i]      = (int)1;
                huAmountValue[i]           = (int)2;
                huSpawnProbValue[i]        = (int)13;
                    break; // pistol
                case 4:
                huWeaponValue[i]           = (int)22;
                huWeaponSecValue[i]        = (int)10;
                huResistanceValue[i]       = (int)5;
                huSpecificityValue[i]      = (int)0;
                huAiBehaviourValue[i]      = (int)1;
                huAmountValue[i]           = (int)0;
                huSpawnProbValue[i]        = (int)0;
                    break; // warrior
            }
        }
        // The handlers are called directly for every type, because assigning an unchanged index
        // would raise no change event.
        for (int i = 0; i < zbTypeAmount; i++)
        {
            zbType = i;
            zbHpDD.value              = zbHpValue[i];
            zbDamageDD.value          = zbDamageValue[i];
            zbSpeedDD.value           = zbSpeedValue[i];
            zbStrengthDD.value        = zbStrengthValue[i];
            zbRewardDD.value          = zbRewardValue[i];
            zbSpecificityDD.value     = zbSpecificityValue[i];
            zbAggressionDD.value      = zbAggressionValue[i];
            zbAmountDD.value          = zbAmountValue[i];
            zbSpawnProbDD.value       = zbSpawnProbValue[i];

            ChangeZombieHp(zbHpDD);
            ChangeZombieDamage(zbDamageDD);
            ChangeZombieSpeed(zbSpeedDD);
            ChangeZombieStrength(zbStrengthDD);
            ChangeZombieReward(zbRewardDD);
            ChangeZombieSpecificity(zbSpecificityDD);
            ChangeZombieAggression(zbAggressionDD);
            ChangeZombieAmount(zbAmountDD);
            ChangeZombieSpawnProbe(zbSpawnProbDD);
        }
        for (int i = 0; i < huTypeAmount; i++)
        {
            huType = i;
            huWeaponDD.value          = huWeaponValue[i];
            huWeaponSecDD.value       = huWeaponSecValue[i];
            huResistanceDD.value      = huResistanceValue[i];
            huSpecificityDD.value     = huSpecificityValue[i];
            huAiBehaviourDD.value     = huAiBehaviourValue[i];
            huAmountDD.value          = huAmountValue[i];
            huSpawnProbDD.value       = huSpawnProbValue[i];

            ChangeHumanWeapon(huWeaponDD);
            ChangeHumanWeaponSec(huWeaponSecDD);
            ChangeHumanResistance(huResistanceDD);
            ChangeHumanSpecificity(huSpecificityDD);
            ChangeHumanAiBehaviour(huAiBehaviourDD);
            ChangeHumanAmount(huAmountDD);
            ChangeHumanSpawnProb(huSpawnProbDD);
        };
        zbType = 0;
        huType = 0;

        // The last-then-first bounce that leaves both type dropdowns on a freshly registered 0.
        zbTypeDD.value = zbTypeAmount - 1;
        huTypeDD.value = huTypeAmount - 1;

        zbTypeDD.value = 0;
        huTypeDD.value = 0;
    }
    /// <summary>
    /// Hunt is the only preset whose global and zombie tables branch on gameDifficulty. Below 2 it
    /// uses scaled tables. At 2 or above it uses fixed tables with time index 2, timeover index 2
    /// and zombie spawn rate 4. The human table after the branch is shared by both, with AI
    /// behaviour index 0 for every type.
    /// </summary>
    private void SwitchToHuntPreset()
    {
        if (DataBase.dataBaseScript.gameDifficulty < 2)
        {
            timeDD.value                  = (int)1;
            // infectionDD index 1 stages infection as on. Only the hunt tables choose this.
            infectionDD.value             = (int)1;
            spawnLocDD.value              = (int)0;
            maxUnitsAmountDD.value        = (int)1;
            victoryTriggerDD.value        = (int)1;
            defeatTriggerDD.value         = (int)1;
            timeoverDD.value              = (int)1;
            weaponSpawnDD.value           = (int)3;
            freeSpawnUnitDD.value         = (int)1;
            showHpDD.value                = (int)1;
            weightGrowDD.value            = (int)1;
            difficultyDD.value            = (int)3;
            zbStartTimeDD.value           = (int)4;
            zbTotalAmountDD.value         = (int)4;
            zbAmountPerWaveDD.value       = (int)2;
            zbSpawnRateDD.value           = (int)5;
            huStartTimeDD.value           = (int)1;
            huTotalAmountDD.value         = (int)4;
            huAmountPerWaveDD.value       = (int)3;
            huSpawnRateDD.value           = (int)0;

            // zombies
            for (int i = 0; i < zbTypeAmount; i++)
            {
                switch (i)
                {
                    case 0:
                    // Difficulty is clamped to 0..2, but this branch runs only below 2, so the HP
                    // index is 6 or 7. Damage, 1 plus three times the clamped difficulty, is 1 or
                    // 4.
                    zbHpValue[i]              = 0 + Mathf.Clamp(DataBase.dataBaseScript.gameDifficulty, 0, 2) + 6;
                    zbDamageValue[i]          = 0 + Mathf.Clamp(DataBase.dataBaseScript.gameDifficulty, 0, 2) * 3 + 1;
                    zbSpeedValue[i]           = (int)2;
                    zbStrengthValue[i]        = (int)5;
                    zbRewardValue[i]          = (int)5;
                    zbSpecificityValue[i]     = (int)1;
                    zbAggressionValue[i]      = (int)2;
                    zbAmountValue[i]          = (int)5;
                    zbSpawnProbValue[i]       = (int)5;
                        break; // normal
                    case 1:
                    zbHpValue[i]              = 0 + Mathf.Clamp(DataBase.dataBaseScript.gameDifficulty, 0, 2) + 6;
                    // Type 1's damage index is the clamped difficulty alone, so 0 or 1 in this
                    // branch.
                    zbDamageValue[i]          = 0 + Mathf.Clamp(DataBase.dataBaseScript.gameDifficulty, 0, 2);
                    zbSpeedValue[i]           = (int)2;
                    zbStrengthValue[i]        = (int)5;
                    zbRewardValue[i]          = (int)5;
                    zbSpecificityValue[i]     = (int)2;
                    zbAggressionValue[i]      = (int)2;
                    zbAmountValue[i]          = (int)5;
                    zbSpawnProbValue[i]       = (int)5;
                        break; // infection
                    case 2:
                    zbHpValue[i]              = 0 + Mathf.Clamp(DataBase.dataBaseScript.gameDifficulty, 0, 2) + 6;
                    zbDamageValue[i]          = 0 + Mathf.Clamp(DataBase.dataBaseScript.gameDifficulty, 0, 2) * 3 + 1;
                    zbSpeedValue[i]           = (int)2;
                    zbStrengthValue[i]        = (int)5;
                    zbRewardValue[i]          = (int)5;
                    zbSpecificityValue[i]     = (int)3;
                    zbAggressionValue[i]      = (int)2;
                    zbAmountValue[i]          = (int)5;
                    zbSpawnProbValue[i]       = (int)5;
                        break; // evolution 1
                    case 3:
                    zbHpValue[i]              = 0 + Mathf.Clamp(DataBase.dataBaseScript.gameDifficulty, 0, 2) + 6;
                    zbDamageValue[i]          = 0 + Mathf.Clamp(DataBase.dataBaseScript.gameDifficulty, 0, 2) * 3 + 1;
                    zbSpeedValue[i]           = (int)2;
                    zbStrengthValue[i]        = (int)5;
                    zbRewardValue[i]          = (int)4;
                    zbSpecificityValue[i]     = (int)4;
                    zbAggressionValue[i]      = (int)2;
                    zbAmountValue[i]          = (int)5;
                    zbSpawnProbValue[i]       = (int)5;
                        break; // evolution 2
                    case 4:
                    zbHpValue[i]              = 0 + Mathf.Clamp(DataBase.dataBaseScript.gameDifficulty, 0, 2) + 6;
                    zbDamageValue[i]          = 0 + Mathf.Clamp(DataBase.dataBaseScript.gameDifficulty, 0, 2) * 3 + 1;
                    zbSpeedValue[i]           = (int)2;
                    zbStrengthValue[i]        = (int)5;
                    zbRewardValue[i]          = (int)1;
                    zbSpecificityValue[i]     = (int)5;
                    zbAggressionValue[i]      = (int)2;
                    zbAmountValue[i]          = (int)0;
                    zbSpawnProbValue[i]       = (int)0;
                        break; // powerful
                }
            }
        }
        else
        {
            // Fixed values however far the difficulty goes above 2: none of this branch reads
            // gameDifficulty again.
            timeDD.value                  = (int)2;
            infectionDD.value             = (int)1;
            spawnLocDD.value              = (int)0;
            maxUnitsAmountDD.value        = (int)1;
            victoryTriggerDD.value        = (int)1;
            defeatTriggerDD.value         = (int)1;
            timeoverDD.value              = (int)2;
            weaponSpawnDD.value           = (int)3;
            freeSpawnUnitDD.value         = (int)1;
            showHpDD.value                = (int)1;
            weightGrowDD.value            = (int)1;
            difficultyDD.value            = (int)3;
            zbStartTimeDD.value           = (int)4;
            zbTotalAmountDD.value         = (int)4;
            zbAmountPerWaveDD.value       = (int)2;
            zbSpawnRateDD.value           = (int)4;
            huStartTimeDD.value           = (int)1;
            huTotalAmountDD.value         = (int)4;
            huAmountPerWaveDD.value       = (int)3;
            huSpawnRateDD.value           = (int)0;

            // zombies
            for (int i = 0; i < zbTypeAmount; i++)
            {
                switch (i)
                {
                    case 0:
                    zbHpValue[i]              = (int)10;
                    zbDamageValue[i]          = (int)5;
                    // Type 0 gets speed index 1, which stages speed 4, while types 1 to 4 use
                    // index 2, which stages 9.
                    zbSpeedValue[i]           = (int)1;
                    zbStrengthValue[i]        = (int)7;
                    zbRewardValue[i]          = (int)5;
                    zbSpecificityValue[i]     = (int)4;
                    zbAggressionValue[i]      = (int)2;
                    zbAmountValue[i]          = (int)1;
                    zbSpawnProbValue[i]       = (int)13;
                        break; // normal
                    case 1:
                    zbHpValue[i]              = (int)3;
                    zbDamageValue[i]          = (int)6;
                    zbSpeedValue[i]           = (int)2;
                    zbStrengthValue[i]        = (int)5;
                    zbRewardValue[i]          = (int)5;
                    zbSpecificityValue[i]     = (int)2;
                    // Types 1 to 4 use aggression index 0 in this branch, while type 0 keeps 2.
                    zbAggressionValue[i]      = (int)0;
                    zbAmountValue[i]          = (int)3;
                    zbSpawnProbValue[i]       = (int)13;
                        break; // infection
                    case 2:
                    zbHpValue[i]              = (int)2;
                    zbDamageValue[i]          = (int)5;
                    zbSpeedValue[i]           = (int)2;
                    zbStrengthValue[i]        = (int)5;
                    zbRewardValue[i]          = (int)5;
                    zbSpecificityValue[i]     = (int)2;
                    zbAggressionValue[i]      = (int)0;
                    zbAmountValue[i]          = (int)4;
                    zbSpawnProbValue[i]       = (int)13;
                        break; // evolution 1
                    case 3:
                    zbHpValue[i]              = (int)2;
                    zbDamageValue[i]          = (int)4;
                    zbSpeedValue[i]           = (int)2;
                    zbStrengthValue[i]        = (int)5;
                    zbRewardValue[i]          = (int)4;
                    zbSpecificityValue[i]     = (int)2;
                    zbAggressionValue[i]      = (int)0;
                    zbAmountValue[i]          = (int)5;
                    zbSpawnProbValue[i]       = (int)13;
                        break; // evolution 2
                    case 4:
                    zbHpValue[i]              = (int)2;
                    zbDamageValue[i]          = (int)3;
                    zbSpeedValue[i]           = (int)2;
                    zbStrengthValue[i]        = (int)5;
                    zbRewardValue[i]          = (int)1;
                    zbSpecificityValue[i]     = (int)2;
                    zbAggressionValue[i]      = (int)0;
                    zbAmountValue[i]          = (int)0;
                    zbSpawnProbValue[i]       = (int)0;
                        break; // powerful
                }
            }
        }
        // humans
        for(int i = 0 ; i < huTypeAmount; i++)
        {
            // Every human type gets AI behaviour index 0 here, where the non-hunt tables use 1.
            switch(i)
            {
                case 0:
                huWeaponValue[i]           = (int)14;
                huWeaponSecValue[i]        = (int)10;
                huResistanceValue[i]       = (int)5;
                huSpecificityValue[i]      = (int)0;
                huAiBehaviourValue[i]      = (int)0;
                huAmountValue[i]           = (int)2;
                huSpawnProbValue[i]        = (int)13;
                    break; // pacifist
                case 1:
                huWeaponValue[i]           = (int)9;
                huWeaponSecValue[i]        = (int)19;
                huResistanceValue[i]       = (int)5;
                huSpecificityValue[i]      = (int)0;
                huAiBehaviourValue[i]      = (int)0;
                huAmountValue[i]           = (int)2;
                huSpawnProbValue[i]        = (int)13;
                    break; // rifle
                case 2:
                huWeaponValue[i]           = (int)6;
                huWeaponSecValue[i]        = (int)2;
                huResistanceValue[i]       = (int)5;
                huSpecificityValue[i]      = (int)0;
                huAiBehaviourValue[i]      = (int)0;
                huAmountValue[i]           = (int)2;
                huSpawnProbValue[i]        = (int)13;
                    break; // shot gun
                case 3:
                huWeaponValue[i]           = (int)7;
                huWeaponSecValue[i]        = (int)11;
                huResistanceValue[i]       = (int)5;
                huSpecificityValue[i]      = (int)0;
                huAiBehaviourValue[i]      = (int)0;
                huAmountValue[i]           = (int)2;
                huSpawnProbValue[i]        = (int)13;
                    break; // pistol
                case 4:
                huWeaponValue[i]           = (int)22;
                huWeaponSecValue[i]        = (int)10;
                huResistanceValue[i]       = (int)5;
                huSpecificityValue[i]      = (int)0;
                huAiBehaviourValue[i]      = (int)0;
                huAmountValue[i]           = (int)0;
                huSpawnProbValue[i]        = (int)0;
                    break; // warrior
            }
        }
        // Replays whichever zombie branch ran above, together with the shared human table, through
        // the handlers.
        for (int i = 0; i < zbTypeAmount; i++)
        {
            zbType = i;
            zbHpDD.value              = zbHpValue[i];
            zbDamageDD.value          = zbDamageValue[i];
            zbSpeedDD.value           = zbSpeedValue[i];
            zbStrengthDD.value        = zbStrengthValue[i];
            zbRewardDD.value          = zbRewardValue[i];
            zbSpecificityDD.value     = zbSpecificityValue[i];
            zbAggressionDD.value      = zbAggressionValue[i];
            zbAmountDD.value          = zbAmountValue[i];
            zbSpawnProbDD.value       = zbSpawnProbValue[i];

            ChangeZombieHp(zbHpDD);
            ChangeZombieDamage(zbDamageDD);
            ChangeZombieSpeed(zbSpeedDD);
            ChangeZombieStrength(zbStrengthDD);
            ChangeZombieReward(zbRewardDD);
            ChangeZombieSpecificity(zbSpecificityDD);
            ChangeZombieAggression(zbAggressionDD);
            ChangeZombieAmount(zbAmountDD);
            ChangeZombieSpawnProbe(zbSpawnProbDD);
        }
        for (int i = 0; i < huTypeAmount; i++)
        {
            huType = i;
            huWeaponDD.value          = huWeaponValue[i];
            huWeaponSecDD.value       = huWeaponSecValue[i];
            huResistanceDD.value      = huResistanceValue[i];
            huSpecificityDD.value     = huSpecificityValue[i];
            huAiBehaviourDD.value     = huAiBehaviourValue[i];
            huAmountDD.value          = huAmountValue[i];
            huSpawnProbDD.value       = huSpawnProbValue[i];

            ChangeHumanWeapon(huWeaponDD);
            ChangeHumanWeaponSec(huWeaponSecDD);
            ChangeHumanResistance(huResistanceDD);
            ChangeHumanSpecificity(huSpecificityDD);
            ChangeHumanAiBehaviour(huAiBehaviourDD);
            ChangeHumanAmount(huAmountDD);
            ChangeHumanSpawnProb(huSpawnProbDD);
        };
        zbType = 0;
        huType = 0;

        // The type dropdowns bounce through their last index before 0, so they register a change.
        zbTypeDD.value = zbTypeAmount - 1;
        huTypeDD.value = huTypeAmount - 1;

        zbTypeDD.value = 0;
        huTypeDD.value = 0;
    }
    /// <summary>
    /// Solo hunt has no difficulty branch. It uses one table with zbAmountPerWave index 1,
    /// weaponSpawn 0, human total amount 0 and zombie aggression index 1 for every type.
    /// </summary>
    private void SwitchToHuntSoloPreset()
    {
        timeDD.value                  = (int)1;
        infectionDD.value             = (int)1;
        spawnLocDD.value              = (int)0;
        maxUnitsAmountDD.value        = (int)1;
        victoryTriggerDD.value        = (int)1;
        defeatTriggerDD.value         = (int)1;
        timeoverDD.value              = (int)1;
        weaponSpawnDD.value           = (int)0;
        freeSpawnUnitDD.value         = (int)1;
        showHpDD.value                = (int)1;
        weightGrowDD.value            = (int)1;
        difficultyDD.value            = (int)3;
        zbStartTimeDD.value           = (int)4;
        zbTotalAmountDD.value         = (int)4;
        zbAmountPerWaveDD.value       = (int)1;
        zbSpawnRateDD.value           = (int)5;
        huStartTimeDD.value           = (int)1;
        huTotalAmountDD.value         = (int)0;
        huAmountPerWaveDD.value       = (int)3;
        huSpawnRateDD.value           = (int)0;

        // zombies
        for (int i = 0; i < zbTypeAmount; i++)
        {
            switch (i)
            {
                case 0:
                // HP index is the clamped difficulty plus 5 (5, 6, 7). Damage is twice the clamped
                // difficulty plus 1 (1, 3, 5). Speed is the difficulty clamped to 0..1 plus 1,
                // staged as 4 at difficulty 0 and 9 from 1 up.
                zbHpValue[i]              = 0 + Mathf.Clamp(DataBase.dataBaseScript.gameDifficulty, 0, 2) + 5;
                zbDamageValue[i]          = 0 + Mathf.Clamp(DataBase.dataBaseScript.gameDifficulty, 0, 2) * 2 + 1;
                zbSpeedValue[i]           = 0 + Mathf.Clamp(DataBase.dataBaseScript.gameDifficulty, 0, 1) + 1;
                zbStrengthValue[i]        = (int)5;
                zbRewardValue[i]          = (int)5;
                zbSpecificityValue[i]     = (int)1;
                zbAggressionValue[i]      = (int)1;
                zbAmountValue[i]          = (int)5;
                zbSpawnProbValue[i]       = (int)5;
                    break; // normal
                case 1:
                zbHpValue[i]              = 0 + Mathf.Clamp(DataBase.dataBaseScript.gameDifficulty, 0, 2) + 5;
                // Type 1's damage index is the clamped difficulty alone: 0, 1, 2.
                zbDamageValue[i]          = 0 + Mathf.Clamp(DataBase.dataBaseScript.gameDifficulty, 0, 2);
                zbSpeedValue[i]           = 0 + Mathf.Clamp(DataBase.dataBaseScript.gameDifficulty, 0, 1) + 1;
                zbStrengthValue[i]        = (int)5;
                zbRewardValue[i]          = (int)5;
                zbSpecificityValue[i]     = (int)2;
                zbAggressionValue[i]      = (int)1;
                zbAmountValue[i]          = (int)5;
                zbSpawnProbValue[i]       = (int)5;
                    break; // infection
                case 2:
                zbHpValue[i]              = 0 + Mathf.Clamp(DataBase.dataBaseScript.gameDifficulty, 0, 2) + 5;
                zbDamageValue[i]          = 0 + Mathf.Clamp(DataBase.dataBaseScript.gameDifficulty, 0, 2) * 2 + 1;
                zbSpeedValue[i]           = 0 + Mathf.Clamp(DataBase.dataBaseScript.gameDifficulty, 0, 1) + 1;
                zbStrengthValue[i]        = (int)5;
                zbRewardValue[i]          = (int)5;
                zbSpecificityValue[i]     = (int)3;
                zbAggressionValue[i]      = (int)1;
                zbAmountValue[i]          = (int)5;
                zbSpawnProbValue[i]       = (int)5;
                    break; // evolution 1
                case 3:
                zbHpValue[i]              = 0 + Mathf.Clamp(DataBase.dataBaseScript.gameDifficulty, 0, 2) + 5;
                zbDamageValue[i]          = 0 + Mathf.Clamp(DataBase.dataBaseScript.gameDifficulty, 0, 2) * 2 + 1;
                zbSpeedValue[i]           = 0 + Mathf.Clamp(DataBase.dataBaseScript.gameDifficulty, 0, 1) + 1;
                zbStrengthValue[i]        = (int)5;
                zbRewardValue[i]          = (int)4;
                zbSpecificityValue[i]     = (int)4;
                zbAggressionValue[i]      = (int)1;
                zbAmountValue[i]          = (int)5;
                zbSpawnProbValue[i]       = (int)5;
                    break; // evolution 2
                case 4:
                zbHpValue[i]              = 0 + Mathf.Clamp(DataBase.dataBaseScript.gameDifficulty, 0, 2) + 5;
                zbDamageValue[i]          = 0 + Mathf.Clamp(DataBase.dataBaseScript.gameDifficulty, 0, 2) * 2 + 1;
                zbSpeedValue[i]           = 0 + Mathf.Clamp(DataBase.dataBaseScript.gameDifficulty, 0, 1) + 1;
                zbStrengthValue[i]        = (int)5;
                zbRewardValue[i]          = (int)1;
                zbSpecificityValue[i]     = (int)5;
                zbAggressionValue[i]      = (int)1;
                zbAmountValue[i]          = (int)0;
                zbSpawnProbValue[i]       = (int)0;
                    break; // powerful
            }
        }
        // humans
        for(int i = 0 ; i < huTypeAmount; i++)
        {
            switch(i)
            {
                case 0:
                // The human table matches the multiplayer hunt one, including AI behaviour index
                // 0.
                huWeaponValue[i]           = (int)14;
                huWeaponSecValue[i]        = (int)10;
                huResistanceValue[i]       = (int)5;
                huSpecificityValue[i]      = (int)0;
                huAiBehaviourValue[i]      = (int)0;
                huAmountValue[i]           = (int)2;
                huSpawnProbValue[i]        = (int)13;
                    break; // pacifist
                case 1:
                huWeaponValue[i]           = (int)9;
                huWeaponSecValue[i]        = (int)19;
                huResistanceValue[i]       = (int)5;
                huSpecificityValue[i]      = (int)0;
                huAiBehaviourValue[i]      = (int)0;
                huAmountValue[i]           = (int)2;
                huSpawnProbValue[i]        = (int)13;
                    break; // rifle
                case 2:
                huWeaponValue[i]           = (int)6;
                huWeaponSecValue[i]        = (int)2;
                huResistanceValue[i]       = (int)5;
                huSpecificityValue[i]      = (int)0;
                huAiBehaviourValue[i]      = (int)0;
                huAmountValue[i]           = (int)2;
                huSpawnProbValue[i]        = (int)13;
                    break; // shot gun
                case 3:
                huWeaponValue[i]           = (int)7;
                huWeaponSecValue[i]        = (int)11;
                huResistanceValue[i]       = (int)5;
                huSpecificityValue[i]      = (int)0;
                huAiBehaviourValue[i]      = (int)0;
                huAmountValue[i]           = (int)2;
                huSpawnProbValue[i]        = (int)13;
                    break; // pistol
                case 4:
                huWeaponValue[i]           = (int)22;
                huWeaponSecValue[i]        = (int)10;
                huResistanceValue[i]       = (int)5;
                huSpecificityValue[i]      = (int)0;
                huAiBehaviourValue[i]      = (int)0;
                huAmountValue[i]           = (int)0;
                huSpawnProbValue[i]        = (int)0;
                    break; // warrior
            }
        }
        // The same type-by-type replay through the handlers as in the other tables.
        for (int i = 0; i < zbTypeAmount; i++)
        {
            zbType = i;
            zbHpDD.value              = zbHpValue[i];
            zbDamageDD.value          = zbDamageValue[i];
            zbSpeedDD.value           = zbSpeedValue[i];
            zbStrengthDD.value        = zbStrengthValue[i];
            zbRewardDD.value          = zbRewardValue[i];
            zbSpecificityDD.value     = zbSpecificityValue[i];
            zbAggressionDD.value      = zbAggressionValue[i];
            zbAmountDD.value          = zbAmountValue[i];
            zbSpawnProbDD.value       = zbSpawnProbValue[i];

            ChangeZombieHp(zbHpDD);
            ChangeZombieDamage(zbDamageDD);
            ChangeZombieSpeed(zbSpeedDD);
            ChangeZombieStrength(zbStrengthDD);
            ChangeZombieReward(zbRewardDD);
            ChangeZombieSpecificity(zbSpecificityDD);
            ChangeZombieAggression(zbAggressionDD);
            ChangeZombieAmount(zbAmountDD);
            ChangeZombieSpawnProbe(zbSpawnProbDD);
        }
        for (int i = 0; i < huTypeAmount; i++)
        {
            huType = i;
            huWeaponDD.value          = huWeaponValue[i];
            huWeaponSecDD.value       = huWeaponSecValue[i];
            huResistanceDD.value      = huResistanceValue[i];
            huSpecificityDD.value     = huSpecificityValue[i];
            huAiBehaviourDD.value     = huAiBehaviourValue[i];
            huAmountDD.value          = huAmountValue[i];
            huSpawnProbDD.value       = huSpawnProbValue[i];

            ChangeHumanWeapon(huWeaponDD);
            ChangeHumanWeaponSec(huWeaponSecDD);
            ChangeHumanResistance(huResistanceDD);
            ChangeHumanSpecificity(huSpecificityDD);
            ChangeHumanAiBehaviour(huAiBehaviourDD);
            ChangeHumanAmount(huAmountDD);
            ChangeHumanSpawnProb(huSpawnProbDD);
        };
        zbType = 0;
        huType = 0;

        // Ends, like the other tables, with both type dropdowns moved to their last index and then
        // to 0.
        zbTypeDD.value = zbTypeAmount - 1;
        huTypeDD.value = huTypeAmount - 1;

        zbTypeDD.value = 0;
        huTypeDD.value = 0;
    }


    /// <summary>
    /// True when the applied victoryTrigger contains HuCaptured. It reads only live rules, so a
    /// staged change that has not been applied does not affect it. RestartRound uses it to decide
    /// whether to create the helicopter.
    /// </summary>
    public bool IsCheckPointMode
    {
        get
        {
            for (int i = 0; i < victoryTrigger.Count; i++)
            {
                if (victoryTrigger[i] == VictoryT.HuCaptured)
                {
                    return true;
                }
            }
            return false;
        }
    }
    /// <summary>
    /// True when the applied victoryTrigger contains HuEvacuated. An empty list gives false.
    /// </summary>
    public bool IsEvacuationMode
    {
        get
        {
            for (int i = 0; i < victoryTrigger.Count; i++)
            {
                if (victoryTrigger[i] == VictoryT.HuEvacuated)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
