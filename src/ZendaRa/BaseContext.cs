namespace ZendaRa
{
    /// <summary>
    /// A UI context: one open view, kept on the ContextManager stack.
    /// </summary>
    public class BaseContext
    {
        /// <summary>
        /// The view this context opens.
        /// </summary>
        public UIType ViewType { get; private set; }

        public BaseContext(UIType viewType)
        {
            ViewType = viewType;
        }
    }
}
