public partial class RMScript
{
    // The age level: 1 is the first age, 4 the last.
    private class TechLevelSet
    {
        /// <summary>
        /// UtilsCH_UpgradeTech treats this as the highest age to grant: 2 activates column 0 only
        /// and 4 activates columns 0 to 2, while 1 activates no age tech but still makes the age-2
        /// tech obtainable.
        /// </summary>
        public readonly int m_AgeLevel;

        public TechLevelSet(int ageLevel)
        {
            m_AgeLevel = ageLevel;
        }
    }

    // One prefix a civ, in the row order of the m_TechData tables.
    private string[] m_CivPrefix = new string[8] { "Gr", "Eg", "No", "At", "Cn", "Jp", "Az", "In" };

    /// <summary>
    /// GetPlayerCiv indexes m_CivPrefix in every getter here, so a civ outside 0 to 7 throws
    /// IndexOutOfRangeException; civ 2 gives No_Bldg_Stables.
    /// </summary>
    private string UtilsCH_GetVillager(int playerID) => m_CivPrefix[GetPlayerCiv(playerID)] + "_Bldg_Villager";
    private string UtilsCH_GetCivFactory_INF01(int playerID) => m_CivPrefix[GetPlayerCiv(playerID)] + "_Bldg_Barracks";
    private string UtilsCH_GetCivFactory_ARC01(int playerID) => m_CivPrefix[GetPlayerCiv(playerID)] + "_Bldg_ArcheryRange";
    private string UtilsCH_GetCivFactory_CAV01(int playerID) => m_CivPrefix[GetPlayerCiv(playerID)] + "_Bldg_Stables";
    private string UtilsCH_GetCivFactory_NAV01(int playerID) => m_CivPrefix[GetPlayerCiv(playerID)] + "_Bldg_Dock";
    private string UtilsCH_GetFortress(int playerID) => m_CivPrefix[GetPlayerCiv(playerID)] + "_Bldg_Fortress";
    private string UtilsCH_GetWatchtower(int playerID) => m_CivPrefix[GetPlayerCiv(playerID)] + "_Bldg_LookoutTower";
    private string UtilsCH_GetUtilityBoat(int playerID) => m_CivPrefix[GetPlayerCiv(playerID)] + "_Civ_UtilityBoat";

    // Column 0 of the age tables is age 2, so age n sits in column n - 2.
    private void UtilsCH_UpgradeTech(int playerID, TechLevelSet set, float delay)
    {
        int civ = GetPlayerCiv(playerID);

        // Conditions and effects attach to the trigger created last, so it must come first; the
        // counter keeps each call's name distinct, and a delay of 0 or less leaves the trigger
        // with no condition.
        CreateTrigger("UtilsCH_TECH_" + m_CurrentCHTriggerIndex, true, true);
        if (delay > 0) {
            TriggerCondition_Timer(delay);
        }

        TriggerEffect_SetTechStatus(playerID, m_TechData_Start[civ], m_TechStatusActive);
        for (int age = 2; age <= set.m_AgeLevel; age++) {
            TriggerEffect_SetTechStatus(playerID, m_TechData_Age[civ, age - 2], m_TechStatusActive);
            if (m_TechData_DummyAge[civ, age - 2] != -1) {
                TriggerEffect_SetTechStatus(playerID, m_TechData_DummyAge[civ, age - 2], m_TechStatusActive);
            }
        }

        // Column m_AgeLevel - 1 holds the next age: for age 2 the age-3 tech becomes obtainable
        // but not active, and age 4 has no next age.
        if (set.m_AgeLevel < 4) {
            TriggerEffect_SetTechStatus(playerID, m_TechData_Age[civ, set.m_AgeLevel - 1], m_TechStatusObtainable);
        }

        m_CurrentCHTriggerIndex++;
    }
}
