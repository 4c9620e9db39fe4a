// Stand-in for an app store's in-app purchase plug-in.
using System;

namespace StorePlugin
{
    /// <summary>
    /// The store's purchase service.
    /// </summary>
    public class Store
    {
        private static bool answerPaid;

        /// <summary>
        /// Makes every later purchase answer paid (true) or unpaid (false, the default).
        /// Only a test calls this.
        /// </summary>
        public static void AnswerPaid(bool paid)
        {
            answerPaid = paid;
        }

        /// <summary>
        /// Buys the product with this key and calls onResult with the key and whether it was paid.
        /// Unpaid unless AnswerPaid(true) was called.
        /// </summary>
        public void Purchase(string productKey, Action<string, bool> onResult)
        {
            if (onResult != null)
            {
                onResult(productKey, answerPaid);
            }
        }
    }
}
