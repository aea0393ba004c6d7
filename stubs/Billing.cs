// Stand-in for the app store's billing service. It charges nobody and answers every purchase
// unpaid; only a test's own call sets paid.
using UnityEngine;

namespace Billing
{
    public static class Store
    {
        public static bool paid;

        public static bool Purchase(string productId)
        {
            Debug.Log("Store: purchase of " + productId + (paid ? " paid" : " not paid"));
            return paid;
        }
    }
}
