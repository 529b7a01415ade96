// Stand-in for the store billing plug-in: no store can be reached here, so it answers unpaid (no pending
// purchase); only a test's own AddPendingPurchase call makes a pending purchase appear.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace UnityPlugin
{
    /// <summary>
    /// Store billing (stand-in): connection, the owned but not yet delivered purchases, and their delivery.
    /// </summary>
    public class BillingManager : Scenegleton<BillingManager>
    {
        /// <summary>A pending purchase: the product and the developer payload.</summary>
        public class Purchased
        {
            public string productID;
            public string payload;
        }

        private List<Purchased> pending = new List<Purchased>();

        public bool Initialized { get; private set; }

        public int PurchasedCount
        {
            get { return pending.Count; }
        }

        public void Initialize(Action onDone)
        {
            Initialized = true;
            onDone();
        }

        public void QueryPurchases(Action onDone)
        {
            onDone();
        }

        public Purchased GetPurchased(int index)
        {
            return index < pending.Count ? pending[index] : null;
        }

        /// <summary>Marks the product delivered: it is no longer pending.</summary>
        public void Provided(string sku)
        {
            pending.RemoveAll(p => p.productID == sku);
        }

        public void FinishPurchase()
        {
            Debug.Log("BillingManager: purchase flow finished, " + pending.Count + " pending");
        }

        /// <summary>Test only: a purchase the store reports as paid but not yet delivered.</summary>
        public void AddPendingPurchase(string productID, string payload)
        {
            pending.Add(new Purchased { productID = productID, payload = payload });
        }
    }
}
