// Stand-in for the game engine that hosts the script; it is not the engine. It builds no map and
// runs no trigger: it records what the script asks of it in Calls and Triggers, so that a run can
// print it and a test can read it. The game's settings, the player's civ among them, come in as
// Variables.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

public class Trigger
{
    public int ID, Priority;
    public string Name;
    public bool Active, RunImmediately, Loop, Option1, Option2;
    public readonly List<string> Conditions = new List<string>();
    public readonly List<string> Effects = new List<string>();
}

public abstract class RandomMap
{
    public const float MapMeters = 256.0f;

    [ThreadStatic] internal static RandomMap Current;

    public readonly Dictionary<string, string> Variables = new Dictionary<string, string>();
    public readonly List<string> Calls = new List<string>();
    public readonly List<Trigger> Triggers = new List<Trigger>();
    internal readonly List<float[]> Units = new List<float[]>();
    private int armyCount;

    protected string baseMix;
    protected string forestMix;

    protected RandomMap()
    {
        Current = this;
    }

    public abstract void Main();

    private static string Format(string name, params object[] args)
    {
        return name + "(" + string.Join(", ", args.Select(a => Convert.ToString(a, CultureInfo.InvariantCulture))) + ")";
    }

    internal void Log(string name, params object[] args)
    {
        Calls.Add(Format(name, args));
    }

    private Trigger LastTrigger => Triggers[Triggers.Count - 1];

    private void Condition(string name, params object[] args)
    {
        LastTrigger.Conditions.Add(Format(name, args));
    }

    private void Effect(string name, params object[] args)
    {
        LastTrigger.Effects.Add(Format(name, args));
    }

    public static string GetTriggerLocationString(float x, float z)
    {
        return string.Format(CultureInfo.InvariantCulture, "{0},{1}", x, z);
    }

    // Both bounds are inclusive.
    public static int RandInt(int min, int max)
    {
        return Random.Shared.Next(min, max + 1);
    }

    public string VariableGet(string name, string defaultValue)
    {
        return Variables.TryGetValue(name, out string value) ? value : defaultValue;
    }

    public int VariableGet(string name, int defaultValue)
    {
        return Variables.TryGetValue(name, out string value) ? int.Parse(value, CultureInfo.InvariantCulture) : defaultValue;
    }

    // The civ row of the script's tables, 0 for the Greeks; read from the variable "Player<ID>Civ".
    public int GetPlayerCiv(int playerID)
    {
        return VariableGet("Player" + playerID + "Civ", 0);
    }

    public void SetStatusText(string text, float progress) => Log("SetStatusText", text, progress);
    public void Info(string text) => Log("Info", text);
    public void AddObjectReplacement(string from, string to) => Log("AddObjectReplacement", from, to);
    public void InitializeFromScenario(string scenarioFile) => Log("InitializeFromScenario", scenarioFile);
    public void SetSkipBeautify(bool skip) => Log("SetSkipBeautify", skip);
    public void PlaceExternalObjects(Class targets, int playerID) => Log("PlaceExternalObjects", targets.Name, playerID);
    public void PlaceGrouping(int playerID, string name, string grouping, float x, float z, float angle, Class groupingClass) => Log("PlaceGrouping", playerID, name, grouping, x, z, angle, groupingClass.Name);

    public void GetTerrain(string name)
    {
        Log("GetTerrain", name);
        baseMix = name;
        forestMix = name + " Forest";
    }

    public float XFractionToMeters(float fraction) => fraction * MapMeters;
    public float ZFractionToMeters(float fraction) => fraction * MapMeters;

    public void GetUnitPosition(int unitID, out float x, out float z)
    {
        x = Units[unitID][0];
        z = Units[unitID][1];
    }

    public int CreateArmy(int playerID, string name)
    {
        Log("CreateArmy", playerID, name);
        return armyCount++;
    }

    public void AddUnitsToArmy(int playerID, int armyID, int objectDefID) => Log("AddUnitsToArmy", playerID, armyID, objectDefID);

    // Returns the new trigger's ID. The conditions, effects and settings below act on the trigger
    // created last.
    public int CreateTrigger(string name, bool active, bool runImmediately, bool loop = false, int priority = 0, bool option1 = false, bool option2 = false)
    {
        Triggers.Add(new Trigger { ID = Triggers.Count, Name = name, Active = active, RunImmediately = runImmediately, Loop = loop, Priority = priority, Option1 = option1, Option2 = option2 });
        return Triggers.Count - 1;
    }

    public void SetTriggerActive(bool active) => LastTrigger.Active = active;
    public void SetTriggerPriority(int priority) => LastTrigger.Priority = priority;

    public void TriggerCondition_Timer(float seconds) => Condition("Timer", seconds);
    public void TriggerCondition_TimerMs(float milliseconds) => Condition("TimerMs", milliseconds);
    public void TriggerCondition_ArmyDistanceToPoint(int playerID, int armyID, string location, string op, float distance) => Condition("ArmyDistanceToPoint", playerID, armyID, location, op, distance);
    public void TriggerCondition_PlayerUnitCount(int playerID, string unit, string op, int count) => Condition("PlayerUnitCount", playerID, unit, op, count);
    public void TriggerCondition_PlayerPopulation(int playerID, string op, int population) => Condition("PlayerPopulation", playerID, op, population);
    public void TriggerCondition_QuestVarCheck(string questVar, string op, int value) => Condition("QuestVarCheck", questVar, op, value);

    public void TriggerEffect_ArmyMove(int playerID, int armyID, string location, string flag, int fireTriggerID = -1) => Effect("ArmyMove", playerID, armyID, location, flag, fireTriggerID);
    public void TriggerEffect_ArmyDeploy(int playerID, int armyID, string unit, string location, int count, string flag) => Effect("ArmyDeploy", playerID, armyID, unit, location, count, flag);
    public void TriggerEffect_ArmyKill(int playerID, int armyID) => Effect("ArmyKill", playerID, armyID);
    public void TriggerEffect_UnitCreate(int playerID, string unit, string location) => Effect("UnitCreate", playerID, unit, location);
    public void TriggerEffect_FireEvent(int triggerID) => Effect("FireEvent", triggerID);
    public void TriggerEffect_QuestVarSet(string questVar, int value) => Effect("QuestVarSet", questVar, value);
    public void TriggerEffect_QuestVarModify(string questVar, string op, int value) => Effect("QuestVarModify", questVar, op, value);
    public void TriggerEffect_QuestObjectiveComplete(int questID, string objective) => Effect("QuestObjectiveComplete", questID, objective);
    public void TriggerEffect_QuestObjectiveFail(int questID, string objective) => Effect("QuestObjectiveFail", questID, objective);
    public void TriggerEffect_SetTechStatus(int playerID, int techID, int status) => Effect("SetTechStatus", playerID, techID, status);
    public void TriggerEffect_SetNuggetAttribute(string attribute, float value) => Effect("SetNuggetAttribute", attribute, value);
}
