/*
 * Names the banner ad sizes; Banner is first, so it is the default value.
 */
using UnityEngine;

public enum BannerSize
{
    Banner,
    MediumRectangle,
    IABBanner,
    Leaderboard,
    SmartBanner,
}
