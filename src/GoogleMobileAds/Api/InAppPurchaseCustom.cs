#if UNITY_ANDROID

using GoogleMobileAds.Common;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public interface ICustomInAppPurchase {
        string ProductId { get; }
        void RecordResolution (PurchaseResolutionType resolution);
    }

    public interface ICustomInAppPurchaseProcessor {
        void ProcessInAppPurchase (ICustomInAppPurchase purchase);
    }

    public enum PurchaseResolutionType {
        Failure,
        Success,
        Cancelled,
        InvalidProduct
    }
}

#endif
