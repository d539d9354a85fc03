/*
 * Lists the ad network choices; EMPTY is first, so it is the default value.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public enum AdNetwork
{
    EMPTY,
    ADMOBINTERSTITIAL,
    ADMOBHOUSEINTERSTITIAL,
    UNITYADS,
    UNITYREWARDEDADS,
    ADCOLONY,
    SABLOINTERSTITIAL
}
