// Stand-in for the Tapjoy offer-wall SDK: it never connects, no event fires, no currency is paid.
using System;
using UnityEngine;

namespace TapjoyUnity
{
    public static class Tapjoy
    {
#pragma warning disable 0067 // nothing ever raises these
        public static event Action OnConnectSuccess;
        public static event Action OnConnectFailure;
        public static event Action<string, int> OnSpendCurrencyResponse;
        public static event Action<string> OnSpendCurrencyResponseFailure;
        public static event Action<string, int> OnGetCurrencyBalanceResponse;
        public static event Action<string> OnGetCurrencyBalanceResponseFailure;
#pragma warning restore 0067

        public static void ShowOffers()
        {
            Engine.Print("[ad] Tapjoy offer wall");
        }

        /// <summary>
        /// Empty here, so no balance event fires. Tapjoy answers with a response or failure event.
        /// </summary>
        public static void GetCurrencyBalance()
        {
        }

        public static void SpendCurrency(int amount)
        {
        }
    }
}
