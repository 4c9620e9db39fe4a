using System.Collections.Generic;

namespace ZendaRa
{
    /// <summary>
    /// The stack of open UI contexts; the top one is the view in front.
    /// </summary>
    public class ContextManager
    {
        private readonly Stack<BaseContext> contextStack = new Stack<BaseContext>();

        public void Push(BaseContext context)
        {
            contextStack.Push(context);
        }

        /// <summary>
        /// Returns the top context, or null when no context is open.
        /// </summary>
        public BaseContext PeekOrNull()
        {
            if (contextStack.Count == 0)
            {
                return null;
            }
            return contextStack.Peek();
        }
    }
}
