using System.Linq;
using Xunit;

public class RMScriptTests
{
    // Plays the game's part: hands in the variables, creates the script and calls Main().
    private static RMScript Run(params string[] variables)
    {
        RMScript map = new RMScript();
        foreach (string variable in variables)
        {
            string[] pair = variable.Split('=');
            // A repeated name keeps the last value; a variable with no '=' throws
            // IndexOutOfRangeException on pair[1].
            map.Variables[pair[0]] = pair[1];
        }
        map.Main();
        return map;
    }

    /// <summary>
    /// Single throws unless exactly one trigger has the name, so every lookup also checks that the
    /// name is unique.
    /// </summary>
    private static Trigger Find(RMScript map, string name) => map.Triggers.Single(t => t.Name == name);

    [Fact]
    public void ScenarioIsBuilt()
    {
        RMScript map = Run("scenarioFile=Shared/Shared_Survival");

        Assert.Equal("SetStatusText(Done., 1)", map.Calls.Last());
        Assert.Contains("InitializeFromScenario(Shared/Shared_Survival)", map.Calls);
        Assert.Contains("GetTerrain(Greek Coast)", map.Calls);
        Assert.Contains("PlaceExternalObjects(questTargets, 0)", map.Calls);
        Assert.Equal(8, map.Calls.Count(c => c.StartsWith("AddObjectReplacement(")));
        // The base map's mix is the forest one, which GetTerrain makes by adding " Forest" to the
        // terrain name; the areas counted below keep the plain name.
        Assert.Equal("Area.Build(BaseMap, 0.5, 0.5, 1, 1, Greek Coast Forest)", map.Calls.Single(c => c.StartsWith("Area.Build(BaseMap")));
        Assert.Equal(25, map.Calls.Count(c => c.StartsWith("Area.Build(OT_P1_") && c.EndsWith(", Greek Coast)")));
        Assert.Equal(36, map.Calls.Count(c => c.StartsWith("Area.Build(OT_P2_") && c.EndsWith(", Greek Coast)")));
    }

    [Fact]
    public void EmptyScenarioFileStopsTheBuild()
    {
        RMScript map = Run();

        // Without scenarioFile only these two status lines are logged, the first with empty text.
        Assert.Equal(new[] { "SetStatusText(, 0.01)", "SetStatusText(Failed to load. Invalid scenarioFile., 1)" }, map.Calls);
        Assert.Empty(map.Triggers);
    }

    [Fact]
    public void QuestObjectivesNeedAQuestID()
    {
        string[] objectives = { "Primary_Win", "Primary_Lose", "Secondary_Two_Win", "Secondary_Two_Lose", "Secondary_One_Win", "Secondary_One_Lose" };

        RMScript withQuest = Run("scenarioFile=Shared/Shared_Survival", "QuestID=7");
        Assert.Equal(new[] { "QuestVarCheck(FailCounter, <, 40)", "Timer(600)" }, Find(withQuest, "Secondary_Two_Win").Conditions);
        Assert.Equal("QuestObjectiveFail(7, UnderTwenty)", Find(withQuest, "Secondary_One_Lose").Effects.Single());
        // Find throws when a trigger is absent or repeated, so this checks that each objective
        // trigger exists exactly once.
        Assert.All(objectives, name => Find(withQuest, name));

        RMScript withoutQuest = Run("scenarioFile=Shared/Shared_Survival");
        Assert.Contains("Info(QuestID is not valid.)", withoutQuest.Calls);
        Assert.DoesNotContain(withoutQuest.Triggers, t => objectives.Contains(t.Name));
    }

    [Fact]
    public void FishingBoatWavesAreMade()
    {
        RMScript map = Run("scenarioFile=Shared/Shared_Survival");

        Assert.Equal(610, map.Calls.Count(c => c.StartsWith("CreateArmy(2, P2_BoatSet_")));
        foreach (string part in new[] { "_BoatKill_", "_BoatMoveFinal_", "_BoatMove_", "_BoatDeploy_" })
            Assert.Equal(610, map.Triggers.Count(t => t.Name.Contains(part)));
        Assert.Equal(6, map.Triggers.Count(t => t.Name.EndsWith("_BoatDeploy_0")));

        Trigger kill = Find(map, "BoatSet_2_1_BoatKill_3");
        Trigger moveFinal = Find(map, "BoatSet_2_1_BoatMoveFinal_3");
        Trigger move = Find(map, "BoatSet_2_1_BoatMove_3");
        Trigger deploy = Find(map, "BoatSet_2_1_BoatDeploy_3");
        // The stub's CreateArmy returns 0, 1, 2 and so on in call order, so the army ID is this
        // call's position among all CreateArmy calls: the tenth such call gets ID 9.
        int army = map.Calls.Where(c => c.StartsWith("CreateArmy(")).ToList().IndexOf("CreateArmy(2, P2_BoatSet_2_1_FishingBoat_3)");
        // 116,5 is GetTriggerLocationString(116, 5), with x and z joined by a comma.
        Assert.Equal("ArmyDistanceToPoint(2, " + army + ", 116,5, <=, 20)", kill.Conditions.Single());
        Assert.Equal(new[] { "UnitCreate(1, Qst_CounterObject, 42,105)", "ArmyKill(2, " + army + ")", "QuestVarModify(FailCounter, +, 1)" }, kill.Effects);
        // The moves chain through fireTriggerID: the deploy's move fires the move trigger, the
        // move's fires moveFinal, and moveFinal's move names its own ID.
        Assert.Equal("ArmyMove(2, " + army + ", 116,5, false, " + moveFinal.ID + ")", moveFinal.Effects.Single());
        Assert.EndsWith(", false, " + moveFinal.ID + ")", move.Effects.Single());
        Assert.Equal("Timer(221)", deploy.Conditions[1]);
        Assert.EndsWith(", false, " + move.ID + ")", deploy.Effects[1]);
        Assert.False(moveFinal.Active || move.Active);
    }

    [Theory]
    [InlineData("PlayerLevel=27", 1, "180", "0.18", "0.15")]
    [InlineData("PlayerLevel=40", 4, "700", "0.7", "0.7")]
    [InlineData("PlayerLevel=12", 0, "150", "0.18", "0.15")]
    public void NuggetsScaleToThePlayersTier(string level, int tier, string hp, string melee, string ranged)
    {
        RMScript map = Run("scenarioFile=Shared/Shared_Survival", level);

        // Values print in invariant culture, so 0.7 keeps its point; level 27 gives tier 1 and 40
        // gives tier 4.
        Assert.Equal(new[] { "QuestVarSet(GT_PlayerTier, " + tier + ")", "SetNuggetAttribute(Hitpoints, " + hp + ")", "SetNuggetAttribute(MeleeDPS, " + melee + ")", "SetNuggetAttribute(RangedDPS, " + ranged + ")" },
            Find(map, "UtilsGT_TIER_1001").Effects);
    }

    [Fact]
    public void BuildingsAndBoatsBecomeThePlayersCiv()
    {
        RMScript map = Run("scenarioFile=Shared/Shared_Survival", "Player1Civ=2");

        Assert.Contains("AddObjectReplacement(Gr_Bldg_Stables, No_Bldg_Stables)", map.Calls);
        Assert.Contains("AddObjectReplacement(Gr_Civ_UtilityBoat, No_Civ_UtilityBoat)", map.Calls);
        // This checks order: the Dock replacement is logged ahead of InitializeFromScenario.
        Assert.True(map.Calls.IndexOf("AddObjectReplacement(Gr_Bldg_Dock, No_Bldg_Dock)") < map.Calls.IndexOf("InitializeFromScenario(Shared/Shared_Survival)"));
    }

    [Fact]
    public void PlayerStartsInAgeTwo()
    {
        RMScript map = Run("scenarioFile=Shared/Shared_Survival", "Player1Civ=1");

        Trigger tech = Find(map, "UtilsCH_TECH_1001");
        // No condition means UtilsCH_UpgradeTech got a delay of 0 or less. The effects follow that
        // method's order: the start tech, the age-2 tech and its dummy are made active, then the
        // age-3 tech is made obtainable, so status 2 is active and 1 is obtainable here.
        Assert.Empty(tech.Conditions);
        Assert.Equal(new[] { "SetTechStatus(1, 113, 2)", "SetTechStatus(1, 110, 2)", "SetTechStatus(1, 442, 2)", "SetTechStatus(1, 111, 1)" }, tech.Effects);
    }
}
