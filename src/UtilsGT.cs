/*
 * Turns the PlayerLevel variable into a tier in UtilsGT_PreInit. UtilsGT_Init then makes a trigger
 * that stores that tier in a quest variable and sets the nugget stats from the tier's entries.
 */
using System;

public partial class RMScript
{
    // Tier of the player's level: 0 classic up to 4 aspirational, the index into the _gtNugget arrays.
    int _gtTier = 0;

    private void UtilsGT_PreInit()
    {
        int level = Math.Clamp(VariableGet("PlayerLevel", _gtStartingPlayerLevel), _gtStartingPlayerLevel, _gtMaxPlayerLevel);
        // Clamping first keeps the tier in range: an absent or too low level gives tier 0.
        _gtTier = (level - _gtStartingPlayerLevel) / _gtLevelsPerTier;
    }

    private void UtilsGT_Init()
    {
        CreateTrigger("UtilsGT_TIER_" + _gtCurrentTrackingIndex, true, true);
        TriggerEffect_QuestVarSet(_gtPlayerTier, _gtTier);
        TriggerEffect_SetNuggetAttribute("Hitpoints", _gtNuggetHp[_gtTier]);
        TriggerEffect_SetNuggetAttribute("MeleeDPS", _gtNuggetMeleeDps[_gtTier]);
        TriggerEffect_SetNuggetAttribute("RangedDPS", _gtNuggetRangedDps[_gtTier]);
        _gtCurrentTrackingIndex++;
    }
}
