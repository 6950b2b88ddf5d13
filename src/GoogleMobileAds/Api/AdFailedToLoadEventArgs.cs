using System;

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Event data passed when an ad request fails to load.
    /// </summary>
    public class AdFailedToLoadEventArgs : EventArgs
    {
        //
        // Returns the message detailing why the ad request failed.
        //
        public string Message { get; set; }
    }
}
