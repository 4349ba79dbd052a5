// Stand-in for the platform billing store: it knows the products it is given and answers every purchase unpaid.
using System;
using System.Collections.Generic;

namespace Store
{
    public static class BillingStore
    {
        /// <summary>
        /// Set only by tests: while false, as it always is in the game, no purchase is paid.
        /// </summary>
        public static bool testPurchasesPay;

        private static readonly HashSet<string> s_Products = new HashSet<string>();

        /// <summary>
        /// Registers the products on sale; done(true) tells that the store can take purchases.
        /// </summary>
        public static void Initialize(IEnumerable<string> productIds, Action<bool> done)
        {
            s_Products.UnionWith(productIds);
            done(true);
        }

        /// <summary>
        /// done(paid): false for an unknown product, and for every product unless a test made
        /// purchases pay.
        /// </summary>
        public static void Purchase(string productId, Action<bool> done)
        {
            bool paid = testPurchasesPay && s_Products.Contains(productId);
            Console.WriteLine("[Store] purchase " + productId + (paid ? " paid" : " not paid"));
            done(paid);
        }
    }
}
