namespace ZendaRa.StrategyGameKit
{
    /// <summary>
    /// A movement state of a character; each character keeps its own instances and compares
    /// them by reference.
    /// </summary>
    public class Movement
    {
        private string name;

        public Movement(string name)
        {
            this.name = name;
        }

        public override string ToString()
        {
            return name;
        }
    }
}
