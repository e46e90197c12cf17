public partial class RMScript
{
    // Places the named grouping for the player at x, z (meters), turned to a random angle when
    // bRotate is set.
    private void UtilsAH_AddGrouping(int playerID, string strGrouping, float x, float z, string prefix, int campIndex, bool bRotate)
    {
        float angle = bRotate ? RandomMap.RandInt(0, 359) : 0;
        PlaceGrouping(playerID, prefix + campIndex + "_GROUPING_" + m_CurrentGroupIndex, strGrouping, x, z, angle, playerGroupingClass);
        m_CurrentGroupIndex++;
    }
}
