namespace DataTable
{
    /// <summary>
    /// Rank_Cnd_Type_Idx of the ranking reward tables.
    /// </summary>
    public enum eRankCndTypeIdx
    {
        Rank_GradeFix = 1,
        Rank_TopClass = 2,
    }
}
