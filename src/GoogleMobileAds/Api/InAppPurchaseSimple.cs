#if UNITY_ANDROID

using GoogleMobileAds.Common;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public interface IDefaultInAppPurchaseProcessor {

        void ProcessCompletedInAppPurchase(IInAppPurchaseResult result);
        bool IsValidPurchase(string sku);
        string AndroidPublicKey { get; }
    }

    public interface IInAppPurchaseResult {
        string ProductId { get; }
        void FinishPurchase();
    }
}

public enum AndroidStore {
    Google,
    Amazon
}

#endif
