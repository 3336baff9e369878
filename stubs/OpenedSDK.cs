// Stand-in for the ad SDK: asking for the banner ad prints one line; no ad is shown.
using UnityEngine;

public class OpenedSDK : IManager
{
    public void Init()
    {
    }

    public void Terminate()
    {
    }

    public void MyShowBannerAd()
    {
        Debug.Log("OpenedSDK banner ad");
    }
}
