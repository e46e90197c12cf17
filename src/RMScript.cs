/*
 * Generates a map from a scenario named by the scenarioFile variable and turns it into a timed
 * fishing-boat challenge. Main registers civ object replacements, loads terrain and the scenario,
 * places external objects and paints terrain patches, then calls PostInitSetup. PostInitSetup
 * creates the FailCounter quest variable and the objective triggers that read it, then builds boat
 * waves for player 2. Each boat that reaches the final point adds one to FailCounter. Two camp
 * helpers build a spawn trigger chain around a factory unit and use m_CurrentCampIndex to keep
 * trigger, army and object names unique.
 */
using System;
using System.Collections.Generic;
using System.Linq;

public partial class RMScript : RandomMap
{
    /// <summary>
    /// Places one strFactoryUnit for playerID inside spawnArea, then builds a repeating spawn
    /// trigger that deploys strDeployUnit into loopArmyID at the factory's position. It optionally
    /// chains a move toward strTargetLoc. It returns the spawn trigger ID so callers can adjust it,
    /// or -1 when nothing was built.
    /// </summary>
    private int Core_MakeCampInArea(int playerID, string strFactoryUnit, string strDeployUnit, float nStartDelay, float nSpawnInterval, string strTargetLoc, bool bForceArmy, Class cSpawnerClass, Area spawnArea, float nEdgeDist, float nClassDist, string strCampGrouping, float offsetX, float offsetZ, bool bRotate, string strReqQuestVar, int MaintainCount, int nPredefinedArmyID)
    {
        // Without an area or a factory type there is nothing to place, so no army, trigger or
        // index increment happens.
        if ((spawnArea == null) || string.IsNullOrEmpty(strFactoryUnit))
            return -1;

        float locX = 0;
        float locZ = 0;
        string prefix = "UtilsCA_CAMPA_";
        string spawnLocString = null;

        int spawnTriggerID = -1;    // Fetch the attribs for the return value later on
        int moveTriggerID = -1;     // We need move tID when we start factory spawn loop
        int campArmyID = -1;

        // Callers can pass an existing army ID so several camps feed one army; -1 makes a fresh
        // deploy army per camp.
        int loopArmyID = nPredefinedArmyID;
        if (loopArmyID == -1) {
            loopArmyID = CreateArmy(playerID, prefix + m_CurrentCampIndex + "_ARMY_DEPLOY");
        }

        // Every generated name embeds m_CurrentCampIndex, and the index only advances at the end,
        // so one camp's names all share a suffix.
        ObjectDef factory = new ObjectDef(prefix + m_CurrentCampIndex + "_FACTORY");
        factory.AddItem(strFactoryUnit, 1, 0.0f);
        factory.AddToClass(cSpawnerClass);

        // Distances of zero or less skip the constraint entirely rather than adding a
        // zero-distance one.
        if (nEdgeDist > 0) {
            Constraint edgeConstraint = new EdgeDistanceConstraint(prefix + m_CurrentCampIndex + "_EDGE", spawnArea, nEdgeDist);
            factory.AddConstraint(edgeConstraint);
        }

        if (nClassDist > 0) {
            Constraint classDistanceConstraint = new ClassDistanceConstraint(prefix + m_CurrentCampIndex + "_CLASS", cSpawnerClass, nClassDist);
            factory.AddConstraint(classDistanceConstraint);
        }

        // Only one factory is placed, and its real position is read back afterwards, because the
        // constraints decide where it lands inside the area.
        factory.PlaceInArea(playerID, spawnArea, 1);

        GetUnitPosition(factory.GetUnitPlacedOfPlayer(playerID), out locX, out locZ);

        // The trigger location string of the factory is both where units deploy and the reference
        // point for the factory-distance condition below.
        spawnLocString = RandomMap.GetTriggerLocationString(locX, locZ);

        // Now make the spawn trigger
        campArmyID = CreateArmy(playerID, prefix + m_CurrentCampIndex + "_ARMY_SPAWN");
        // This separate army holds only the factory, so trigger conditions can test the factory
        // through an army ID.
        AddUnitsToArmy(playerID, campArmyID, factory.mID);

        //   First we do placement of the grouping.
        if (!string.IsNullOrEmpty(strCampGrouping)) {
            // The grouping is positioned relative to the placed factory, shifted by the given
            // offsets.
            UtilsAH_AddGrouping(playerID, strCampGrouping, locX + offsetX, locZ + offsetZ, prefix, m_CurrentCampIndex, bRotate);
        }

        if (!string.IsNullOrEmpty(strTargetLoc)) {
            // With bForceArmy, a looping trigger reissues the same move every 19 seconds, whatever
            // nSpawnInterval is.
            if (bForceArmy) {
                CreateTrigger(prefix + m_CurrentCampIndex + "_TRIGGER_LOOP", false, false, true);
                TriggerCondition_Timer(19.0f);
                TriggerEffect_ArmyMove(playerID, loopArmyID, strTargetLoc, "true");
            }

            // The move trigger has no conditions of its own here; it is reached through the
            // FireEvent effect on the spawn trigger.
            moveTriggerID = CreateTrigger(prefix + m_CurrentCampIndex + "_TRIGGER_MOVE", false, false);
            TriggerEffect_ArmyMove(playerID, loopArmyID, strTargetLoc, "true");
        }

        // Trigger conditions and effects below attach to the most recently created trigger, so
        // this spawn trigger must be created before them.
        spawnTriggerID = CreateTrigger(prefix + m_CurrentCampIndex + "_TRIGGER_SPAWN", true, false, true);

        // Conditions
        TriggerCondition_Timer(nSpawnInterval);
        if (campArmyID > -1) {
            // Spawning continues only while the factory army stays within 10 of its recorded spot.
            TriggerCondition_ArmyDistanceToPoint(playerID, campArmyID, spawnLocString, "<", 10.0f);
        }

        if (MaintainCount > 0) {
            // AoE counts food sorta. 5 food = 1 UnitPoint. So at 200 you maintin a house + 3 towers = 8pts
            TriggerCondition_PlayerUnitCount(playerID, strDeployUnit, "<", MaintainCount);
        }

        if (!string.IsNullOrEmpty(strReqQuestVar)) {
            TriggerCondition_QuestVarCheck(strReqQuestVar, "==", 0);
        }

        // Spawning pauses while the player's population is at or above m_MaxPopAllowed (180 by
        // default).
        TriggerCondition_PlayerPopulation(playerID, "<", m_MaxPopAllowed);

        // Complete variable is in check for safety reasons. Better keep it in than not.
        TriggerCondition_QuestVarCheck("ATTACK_COMPLETE", "==", 0);

        // Effects
        TriggerEffect_ArmyDeploy(playerID, loopArmyID, strDeployUnit, spawnLocString, 1, "true");

        // Each spawn also fires the move trigger, so newly deployed units head to the target right
        // away.
        if (moveTriggerID > -1) {
            // Only move when units are gathered
            TriggerEffect_FireEvent(moveTriggerID);
        }

        // The spawn trigger is switched off, and a one-off start trigger fires it after
        // nStartDelay. The SetTriggerActive call must come before the next CreateTrigger, because
        // it acts on the current trigger.
        if (nStartDelay > 0) {
            SetTriggerActive(false);
            CreateTrigger(prefix + m_CurrentCampIndex + "_TRIGGER_START", true , false);
            TriggerCondition_Timer(nStartDelay);
        
            TriggerEffect_FireEvent(spawnTriggerID);
        }

        // Advancing the index after everything is built keeps the next camp's names from colliding
        // with this one.
        m_CurrentCampIndex++;
        return spawnTriggerID;
    }

    /// <summary>
    /// Works like Core_MakeCampInArea but anchors the camp at locX/locZ. It accepts caller
    /// constraints with min/max distance, a configurable loop delay, and an optional factory.
    /// Without a factory, units deploy at the given point itself.
    /// </summary>
    private int Core_MakeCampAtLoc(int playerID, string strFactoryUnit, string strDeployUnit, float nStartDelay, float nSpawnInterval, string strTargetLoc, bool bForceArmy, Class cSpawnerClass, float locX, float locZ, string strCampGrouping, float offsetX, float offsetZ, bool bRotate, string strReqQuestVar, int MaintainCount, List<Constraint> factoryConstraints, float minFactoryDistance, float maxFactoryDistance, float nLoopDelay, int nPredefinedArmyID)
    {
        float createX = 0;
        float createZ = 0;
        string prefix = "UtilsCA_CAMPL_";
        string spawnLocString = null;

        int spawnTriggerID = -1;    // Fetch the attribs for the return value later on
        int moveTriggerID = -1;     // We need move tID when we start factory spawn loop
        int loopTriggerID = -1;
        int campArmyID = -1;

        int loopArmyID = nPredefinedArmyID;
        if (loopArmyID == -1) {
            loopArmyID = CreateArmy(playerID, prefix + m_CurrentCampIndex + "_ARMY_DEPLOY");
        }

        // An empty factory type is allowed here; the else branch then uses the raw location.
        if (!string.IsNullOrEmpty(strFactoryUnit)) {
            ObjectDef factory = new ObjectDef(prefix + m_CurrentCampIndex + "_FACTORY");
            factory.AddItem(strFactoryUnit, 1, 0.0f);
            factory.SetMinDistance(minFactoryDistance);
            factory.SetMaxDistance(maxFactoryDistance);
            factory.AddToClass(cSpawnerClass);

            // A null constraint list simply adds none.
            if (factoryConstraints != null) {
                foreach (Constraint c in factoryConstraints) {
                    factory.AddConstraint(c);
                }
            }

            factory.PlaceAtLoc(playerID, locX, locZ, 1);

            GetUnitPosition(factory.GetUnitPlacedOfPlayer(playerID), out createX, out createZ);

            spawnLocString = RandomMap.GetTriggerLocationString(createX, createZ);

            // Now make the spawn trigger
            campArmyID = CreateArmy(playerID, prefix + m_CurrentCampIndex + "_ARMY_SPAWN");
            AddUnitsToArmy(playerID, campArmyID, factory.mID);
        } else {
            // locX/locZ are map fractions, converted to meters for the location string. campArmyID
            // stays -1, so the factory-distance condition is skipped later.
            createX = XFractionToMeters(locX);
            createZ = ZFractionToMeters(locZ);

            spawnLocString = RandomMap.GetTriggerLocationString(createX, createZ);
        }

        //   First we do placement of the grouping.
        if (!string.IsNullOrEmpty(strCampGrouping)) {
            UtilsAH_AddGrouping(playerID, strCampGrouping, createX + offsetX, createZ + offsetZ, prefix, m_CurrentCampIndex, bRotate);
        }

        if (!string.IsNullOrEmpty(strTargetLoc)) {
            if (bForceArmy) {
                // The loop trigger ID is kept so the move trigger can reference it below.
                loopTriggerID = CreateTrigger(prefix + m_CurrentCampIndex + "_TRIGGER_LOOP", false, false, true);
                TriggerCondition_Timer(nLoopDelay);
                TriggerEffect_ArmyMove(playerID, loopArmyID, strTargetLoc, "true");
            }

            moveTriggerID = CreateTrigger(prefix + m_CurrentCampIndex + "_TRIGGER_MOVE", false, false);
            // loopTriggerID is still -1 here when bForceArmy is false.
            TriggerEffect_ArmyMove(playerID, loopArmyID, strTargetLoc, "true", loopTriggerID);
        }

        spawnTriggerID = CreateTrigger(prefix + m_CurrentCampIndex + "_TRIGGER_SPAWN", true, false, true);
        // Spawn intervals of 5 seconds or less lower this trigger's priority.
        if (nSpawnInterval <= 5.0f)
        {
            // deploying units very fast in several locations caused freezes, so we set this trigger to priority 4
            // (it's the last priority that normal triggers can use)
            SetTriggerPriority(4);
        }
        TriggerCondition_Timer(nSpawnInterval);
        // This condition only exists when a factory was placed.
        if (campArmyID > -1) {
            TriggerCondition_ArmyDistanceToPoint(playerID, campArmyID, spawnLocString, "<", 10.0f);
        }

        if (MaintainCount > 0) {
            // AoE counts food sorta. 5 food = 1 UnitPoint. So at 200 you maintin a house + 3 towers = 8pts
            TriggerCondition_PlayerUnitCount(playerID, strDeployUnit, "<", MaintainCount);
        }

        if (!string.IsNullOrEmpty(strReqQuestVar)) {
            TriggerCondition_QuestVarCheck(strReqQuestVar, "==", 0);
        }

        TriggerCondition_PlayerPopulation(playerID, "<", m_MaxPopAllowed);

        // Complete variable is in check for safety reasons. Better keep it in than not.
        TriggerCondition_QuestVarCheck("ATTACK_COMPLETE", "==", 0);

        // Effects
        TriggerEffect_ArmyDeploy(playerID, loopArmyID, strDeployUnit, spawnLocString, 1, "true");

        if (moveTriggerID > -1) {
            // Only move when units are gathered
            TriggerEffect_FireEvent(moveTriggerID);
        }

        if (nStartDelay > 0) {
            SetTriggerActive(false);
            CreateTrigger(prefix + m_CurrentCampIndex + "_TRIGGER_START", true , false);
            TriggerCondition_Timer(nStartDelay);
        
            TriggerEffect_FireEvent(spawnTriggerID);
        }

        m_CurrentCampIndex++;
        return spawnTriggerID;
    }

    /// <summary>
    /// Entry point. It exits early with a status message when the scenarioFile variable is missing,
    /// and otherwise runs the full build in a fixed order.
    /// </summary>
    public override void Main()
    {
        UtilsGT_PreInit();
        SetStatusText("", 0.01f);
        string scenarioFile = VariableGet("scenarioFile", "");
        // An empty default means an absent variable is treated the same as an empty one.
        if (string.IsNullOrEmpty(scenarioFile))
        {
            SetStatusText("Failed to load. Invalid scenarioFile.", 1.0f);
            return;
        }

        // Civ replacements are registered before the terrain and scenario are loaded.
        PreInitSetup();

        GetTerrain(m_DefaultTerrain);
        InitializeFromScenario(scenarioFile);

        SetSkipBeautify(false);

        Class questTargets = new Class("questTargets");
        ClassDistanceConstraint questTargetsConstraint = new ClassDistanceConstraint("quest target constraint", questTargets, 30);

        // External objects go into the questTargets class at index 0.
        PlaceExternalObjects(questTargets, 0);

        // Take this out if you'd like the vanilla stuff
        UtilsGT_Init();

        FinishMapVisuals();

        // Runs last, after the map visuals, so the quest and wave triggers come after all
        // placement.
        PostInitSetup();

        SetStatusText("Done.", 1.0f);
    }

    // This function will setup other components of the game, after map has been initialized.
    private void PreInitSetup()
    {
        CivChanger();
    }

    // This function will setup various things when rm is fully ready,
    // but we havent been able to hook it with a script hook
    // Called at the end of Main()
    private void PostInitSetup()
    {
        // Player 1 is moved to tech level 2 before any triggers are created.
        TechLevelSet adSet = new TechLevelSet(2);

        UtilsCH_UpgradeTech(1, adSet, 0);

        // This trigger resets FailCounter to 0 so the objective checks have a defined starting
        // value.
        CreateTrigger("_QVarSetup", true, true, false, 2, false, false);
        TriggerEffect_QuestVarSet("FailCounter", 0);

        int questID = VariableGet("QuestID", 0);

        // Without a QuestID, only the counter setup and the boat waves are created; no objective
        // triggers exist.
        if (questID == 0)
            Info("QuestID is not valid.");
        else
        {
            // Each objective has a win and lose pair on FailCounter thresholds of 100, 40 and 20.
            // The win triggers, and the 100 lose trigger, wait for a 600-second timer.
            CreateTrigger("Primary_Win", true, true, false, 2, false, false);
            TriggerCondition_QuestVarCheck("FailCounter", "<", 100);
            TriggerCondition_Timer(600);
            TriggerEffect_QuestObjectiveComplete(questID, "UnderHundred");

            CreateTrigger("Primary_Lose", true, true, false, 2, false, false);
            TriggerCondition_QuestVarCheck("FailCounter", ">=", 100);
            TriggerCondition_Timer(600);
            TriggerEffect_QuestObjectiveFail(questID, "UnderHundred");

            CreateTrigger("Secondary_Two_Win", true, true, false, 4, false, false);
            TriggerCondition_QuestVarCheck("FailCounter", "<", 40);
            TriggerCondition_Timer(600);
            TriggerEffect_QuestObjectiveComplete(questID, "UnderFourty");

            // This lose trigger has no timer, so the objective fails as soon as FailCounter
            // reaches 40; the same holds for the 20 threshold below.
            CreateTrigger("Secondary_Two_Lose", true, true, false, 2, false, false);
            TriggerCondition_QuestVarCheck("FailCounter", ">=", 40);
            TriggerEffect_QuestObjectiveFail(questID, "UnderFourty");

            CreateTrigger("Secondary_One_Win", true, true, false, 4, false, false);
            TriggerCondition_QuestVarCheck("FailCounter", "<", 20);
            TriggerCondition_Timer(600);
            TriggerEffect_QuestObjectiveComplete(questID, "UnderTwenty");

            CreateTrigger("Secondary_One_Lose", true, true, false, 2, false, false);
            TriggerCondition_QuestVarCheck("FailCounter", ">=", 20);
            TriggerEffect_QuestObjectiveFail(questID, "UnderTwenty");
        }
        
        // The boat waves are created last, and their kill triggers feed FailCounter.
        WaveManager();
    }
    
    // This function creates all fishing boats during the match
    // It uses set timers and custom Locations that match with the map
    // Every start of a wave, is also tracking down the amount of fishing boats already in place (available)
    // This will make sure all wave have the same unit count, regardless if there are fishingboats left.
    private void WaveManager()
    {
        // Boat counts per call are UnitCount × GroupCount: 3×10 = 30, 5×15 = 75 and 10×20 = 200.
        // Each pair of calls doubles those, for 610 boats in total.
        WaveCreator(180, 3, 10, 8, "BoatSet_1_1");
        WaveCreator(190, 3, 10, 8, "BoatSet_1_2");
        
        WaveCreator(215, 5, 15, 10, "BoatSet_2_1");
        WaveCreator(225, 5, 15, 10, "BoatSet_2_2");
        
        WaveCreator(250, 10, 20, 15, "BoatSet_3_1");
        // The second call of set 3 starts at 240, earlier than the first at 250; triggers are
        // created in call order, not time order.
        WaveCreator(240, 10, 20, 15, "BoatSet_3_2");
    }

    // Handles the civ-replacements based on the scenario.
    private void CivChanger()
    {
        AddObjectReplacement("Gr_Bldg_Villager", UtilsCH_GetVillager(1));
        AddObjectReplacement("Gr_Bldg_Barracks", UtilsCH_GetCivFactory_INF01(1));
        AddObjectReplacement("Gr_Bldg_ArcheryRange", UtilsCH_GetCivFactory_ARC01(1));
        AddObjectReplacement("Gr_Bldg_Stables", UtilsCH_GetCivFactory_CAV01(1));
        AddObjectReplacement("Gr_Bldg_Fortress", UtilsCH_GetFortress(1));
        AddObjectReplacement("Gr_Bldg_LookoutTower", UtilsCH_GetWatchtower(1));
        AddObjectReplacement("Gr_Bldg_Dock", UtilsCH_GetCivFactory_NAV01(1));

        //Boats
        AddObjectReplacement("Gr_Civ_UtilityBoat", UtilsCH_GetUtilityBoat(1));
    }
    private void FinishMapVisuals()
    {
        // Attached to every patch below with a distance of 6 against the Tree type.
        Constraint tree_distance = new TypeDistanceConstraint("AvoidForest", "Tree", 6f);

        // A full-map area at the centre, using forestMix, is laid down first; the patches then
        // paint baseMix over it.
        Area baseArea = new Area("BaseMap");
        baseArea.SetSize(1, 1);
        baseArea.SetLocation(0.5f, 0.5f);
        baseArea.SetMix(forestMix);
        baseArea.Build();

        // Make Player 1 Patches
        for (int i = 1; i <= 5; i++)
        {
            for (int j = 1; j <= 5; j++)
            {
                // For i, j = 1..5, the centres run 0.1, 0.3, 0.5, 0.7, 0.9 on each axis, giving 25
                // patches.
                float locX = 0.1f + ((i - 1) * 0.2f);
                float locZ = 0.1f + ((j - 1) * 0.2f);

                Area playerPatch = new Area("OT_P1_" + i + "_" + j + "_" + "Main");
                playerPatch.SetSize(0, 0.08f);
                playerPatch.SetLocation(locX, locZ);
                playerPatch.SetCoherence(0.3f);
                playerPatch.SetSmoothDistance(1);
                playerPatch.AddConstraint(tree_distance);
                playerPatch.SetMix(baseMix);
                playerPatch.Build();
            }
        }

        // Make Player 2 Patches
        for (int i = 0; i <= 5; i++)
        {
            for (int j = 0; j <= 5; j++)
            {
                // For i, j = 0..5, the centres run 0.0 to 1.0 in steps of 0.2, giving 36 patches
                // offset by 0.1 from the first grid.
                float locX = (i * 0.2f) + 0;
                float locZ = (j * 0.2f) + 0;

                Area playerPatch = new Area("OT_P2_" + i + "_" + j + "_" + "Main");
                playerPatch.SetSize(0, 0.08f);
                playerPatch.SetLocation(locX, locZ);
                playerPatch.SetCoherence(0.3f);
                playerPatch.SetSmoothDistance(1);
                playerPatch.AddConstraint(tree_distance);
                playerPatch.SetMix(baseMix);
                playerPatch.Build();
            }
        }
    }

    // This function creates all waves, using a "WaveManager"
    private void WaveCreator(float Delay, int UnitCount, int GroupCount, float GroupDelay, string CustomName)
    {

        // Builds one army and one trigger chain per boat. The boat deploys, moves to two random
        // points, then to the final point, where it is killed and FailCounter rises by one.
        List<string> deployLocations = new List<string>();

        // Deploy Location
        deployLocations.Add(RandomMap.GetTriggerLocationString(212, 235));
        deployLocations.Add(RandomMap.GetTriggerLocationString(226, 222));
        deployLocations.Add(RandomMap.GetTriggerLocationString(238, 209));

        // Sailing Locations
        List<string> targetLocations = new List<string>();

        targetLocations.Add(RandomMap.GetTriggerLocationString(164, 200));
        targetLocations.Add(RandomMap.GetTriggerLocationString(185, 180));
        targetLocations.Add(RandomMap.GetTriggerLocationString(197, 154));
        targetLocations.Add(RandomMap.GetTriggerLocationString(160, 125));
        targetLocations.Add(RandomMap.GetTriggerLocationString(143, 153));
        targetLocations.Add(RandomMap.GetTriggerLocationString(92, 128));
        targetLocations.Add(RandomMap.GetTriggerLocationString(119, 96));
        targetLocations.Add(RandomMap.GetTriggerLocationString(137, 64));

        // Final move Before Despawn
        List<string> finalTarget = new List<string>();
        finalTarget.Add(RandomMap.GetTriggerLocationString(116, 5));

        string despawnPointLoc = RandomMap.GetTriggerLocationString(42, 105);
        string shipType = "Gr_Civ_FishingBoat";

        // Random sail route for each boat.
        List<string> randomTargetLocations = new List<string>();

        // Each boat gets its own army and triggers, named with CustomName and i so that names stay
        // unique across waves.
        for (int i = 0; i < (GroupCount * UnitCount); i++)
        {
            // Create Army
            int WaveArmy = CreateArmy(2, "P2_" + CustomName + "_FishingBoat_" + i);
            randomTargetLocations.Clear();
            // Each boat gets its own pair of waypoints: index 0 is the first stop and index 1 the
            // second.
            randomTargetLocations = GetRandomTargetSet(targetLocations);

            // Kill Trigger
            CreateTrigger(CustomName + "_BoatKill_" + i, true, true, false, 4, false, false);
            TriggerCondition_ArmyDistanceToPoint(2, WaveArmy, finalTarget[0], "<=", 20);
            TriggerEffect_UnitCreate(1, "Qst_CounterObject", despawnPointLoc);
            TriggerEffect_ArmyKill(2, WaveArmy);
            TriggerEffect_QuestVarModify("FailCounter", "+", 1);

            // Move To Final Point:
            int MoveToFinalTrigger = CreateTrigger(CustomName + "_BoatMoveFinal_" + i, false, true, false, 3, false, false);
            TriggerCondition_TimerMs(200);
            TriggerEffect_ArmyMove(2, WaveArmy, finalTarget[0], "false", MoveToFinalTrigger);

            // Move To Random Point
            int MoveToRandTrigger = CreateTrigger(CustomName + "_BoatMove_" + i, false, true, false, 2, false, false);
            TriggerEffect_ArmyMove(2, WaveArmy, randomTargetLocations[1], "false", MoveToFinalTrigger);

            // Deploy Trigger
            CreateTrigger(CustomName + "_BoatDeploy_" + i, true, true, false, 1, false, false);

            TriggerCondition_PlayerUnitCount(2, shipType, "<=", 100);        // Dont deploy when there are more then 100 boats left.

            // Boats are spaced GroupDelay / UnitCount apart. For Delay 180, UnitCount 3 and
            // GroupDelay 8, boat 1 starts at about 182.67, boat 3 at 188 and boat 29 at about
            // 257.33. The i == 0 branch also yields Delay.
            if (i != 0)
                TriggerCondition_Timer(Delay + (i * GroupDelay / UnitCount));
            else
                TriggerCondition_Timer(Delay + (i * GroupDelay));

            // The spawn point is drawn once while the map is generated, so each boat's deploy
            // location is fixed before play.
            int RandomSpawn = RandomMap.RandInt(0, deployLocations.Count - 1);

            TriggerEffect_ArmyDeploy(2, WaveArmy, shipType, deployLocations[RandomSpawn], 1, "false");
            // Deploys one boat into its army and starts the chain by moving it to its first
            // waypoint, linked to MoveToRandTrigger.
            TriggerEffect_ArmyMove(2, WaveArmy, randomTargetLocations[0], "false", MoveToRandTrigger);
        }
    }

    // This function uses two reference points, to make a random quote from both
    //  Used to not make a hardcoded set of move loctions
    //  Will also make the boats trickle around the map randomwise
    private List<string> GetRandomTargetSet(List<string> LocationsReference)
    {
        // Returns two waypoints: the first picked with RandInt(0, 4), the second with RandInt from
        // 4 to Count - 1 of the reference list.
        List<string> result = new List<string>();

        int rnd = RandomMap.RandInt(0, 4);
        result.Add(LocationsReference[rnd]);

        // With the eight targets built in WaveCreator, the upper bound is 7.
        rnd = RandomMap.RandInt(4, LocationsReference.Count - 1);
        result.Add(LocationsReference[rnd]);

        return result;
    }
    // eInfo
    public Dictionary<string, TerrainData> terrainList = new Dictionary<string, TerrainData>();
    public Dictionary<TerrainPickerRegionType, AnimalCollective> animalList = new Dictionary<TerrainPickerRegionType, AnimalCollective>();

    private Class playerGroupingClass = new Class("player Grouping");
    
    /// <summary>
    /// The resource key is kept as is; the trailing comment describes its text.
    /// </summary>
    private string m_PopupTextResourceBonus = "{61954}";    // Bonus +%r1% Resources

    /// <summary>
    /// Both start at 1001, like the other name counters in this class.
    /// </summary>
    private int m_CurrentCTTriggerIndex = 1001;
    private int m_CurrentCHTriggerIndex = 1001;
    
    private int m_TechStatusActive = 2;
    private int m_TechStatusObtainable = 1;
    /// <summary>
    /// Holds one entry per row of the 8-row tables below.
    /// </summary>
    private int[] m_TechData_Start = new int[8] { 74, 113, 780, 833, 1916, 1420, 1576, 2364 };
    private int[,] m_TechData_Age = new int[8, 3]
    {
        { 0, 1, 2},
        { 110, 111, 112},
        { 773, 774, 775},
        { 830, 831, 832},
        { 1917, 1918, 1919},
        { 1483, 1418, 1419},
        { 1573, 1574, 1575},
        { 2365, 2366, 2367}
    };
    private int[,] m_TechData_ChampionAge = new int[8, 3]
    {
        { 0, 1498, 1179},
        { 110, 111, 112},
        { 1777, 1499, 1181},
        { 1757, 1500, 1180},
        { 1917, 1992, 1993},
        { 1483, 1501, 1505},
        { 1744, 1646, 1648},
        { 2365, 2467, 2468}
    };
    /// <summary>
    /// Uses -1 for cells that have no value.
    /// </summary>
    private int[,] m_TechData_DummyAge = new int[8, 3]
    {
        { -1, -1, -1},
        { 442, 443, 444},
        { -1, -1, -1},
        { -1, -1, -1},
        { -1, -1, -1},
        { 1484, -1, -1},
        { -1, -1, -1},
        { -1, -1, -1}
    };

    // Gametype
    int _gtCurrentTrackingIndex = 1001;

    readonly int _gtLevelsPerTier = 5;
    readonly int _gtMaxPlayerLevel = 40;
    readonly float[] _gtNuggetHp = new float[] { 150.0f, 180.0f, 225.0f, 450.0f, 700.0f };     // classic, heroic, legendary, mythic, aspirational
    readonly float[] _gtNuggetMeleeDps = new float[] { 0.18f, 0.18f, 0.27f, 0.55f, 0.70f };     // classic, heroic, legendary, mythic, aspirational
    readonly float[] _gtNuggetRangedDps = new float[] { 0.15f, 0.15f, 0.27f, 0.55f, 0.70f };     // classic, heroic, legendary, mythic, aspirational
    readonly string _gtPlayerTier = "GT_PlayerTier";
    readonly int _gtStartingPlayerLevel = 20;

    /// <summary>
    /// Only the camp helpers read and advance this counter.
    /// </summary>
    int m_CurrentCampIndex = 1001;
    int m_CurrentGroupIndex = 1001;
    int m_CurrentForceCompleteIndex = 1;

    int m_CurrentObjectIndex = 1;
    int m_CurrentAreaIndex = 1;

    /// <summary>
    /// Used as the population cap in both camp helpers' spawn conditions.
    /// </summary>
    int m_MaxPopAllowed = 180;

    /// <summary>
    /// Passed to GetTerrain in Main before the scenario is loaded.
    /// </summary>
    string m_DefaultTerrain = "Greek Coast";
    string m_ScenarioFile = "Shared/Shared_Survival";
}
