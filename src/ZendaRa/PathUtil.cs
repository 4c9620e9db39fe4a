namespace ZendaRa
{
    /// <summary>
    /// Resource paths of the game's data.
    /// </summary>
    public static class PathUtil
    {
        /// <summary>
        /// Folder of the data tables under Resources.
        /// </summary>
        public static string GetTableDataPath()
        {
            return "Table/";
        }
    }
}
