namespace GardeLin
{
    /// <summary>
    /// The program keeps its own strings behind numeric keys in a table that this source does not
    /// hold. Nothing here decodes them: every key gives a placeholder that names it, so each key
    /// stays distinct and two lookups of one key always agree.
    /// </summary>
    public class ResourceStrings
    {
        public static class LookupTable
        {
            public static string GetString(int key)
            {
                return "[" + key + "]";
            }
        }
    }
}
