/*
 * Names the achievements as integer constants.
 */
using UnityEngine;

public enum EClientGameState
{

    AC_100Axe = 0,
    /// <summary>
    /// Each member after the first is one more than the previous, so AC_100Knife is 1 and AC_AllGun
    /// is 33.
    /// </summary>
    AC_100Knife,
    AC_Kill100Shotgun1,
    AC_Kill100Shotgun2,
    AC_Kill100BHSmg,
    AC_Kill100BhHeavy,
    AC_Kill100Saws,
    AC_Kill100ChainSaws,
    AC_Kill100BHSniper1,
    AC_Kill100BHSniper2,
    AC_UnlockTomzShark,
    AC_UnlockElfire,
    AC_KillBoxer01,
    AC_KillBoxer02,
    AC_KillBossChainsaw,
    AC_KillBHJaxThrasher,
    AC_OwnTacticalShotGun,
    AC_OwnSocolalaShotGun,
    AC_OwnPlasmaRifle,
    AC_OwnBanHammer,
    AC_Destroy20bunkers,
    AC_ReachLeve3,
    AC_ReachLevel10,
    AC_UnlockAllStories,
    AC_CompleteAllQuests,
    AC_Craft1Times,
    AC_Craft5Times,
    AC_Coop,
    AC_Companion,
    AC_Rescuse20Animals,
    AC_Kill100Hammers,
    AC_OwnAutoShotgun,
    AC_ReachLeve5 ,
    AC_AllGun,
}
