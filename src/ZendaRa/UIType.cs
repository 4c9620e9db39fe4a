namespace ZendaRa
{
    /// <summary>
    /// Names a view by the resource path of its prefab.
    /// </summary>
    public class UIType
    {
        public string Path { get; private set; }

        public UIType(string path)
        {
            Path = path;
        }
    }
}
