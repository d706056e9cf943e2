// Stand-in of the ad services' controller (Chartboost): it shows nothing and only prints what it was asked to do.
using UnityEngine;

public class AdsController
{
    public static void showChartboost() { Debug.Log("ads: Chartboost"); }
}
