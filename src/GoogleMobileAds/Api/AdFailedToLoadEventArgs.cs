/*
 * Event data that carries the message for an ad that failed to load.
 */
using System;

namespace GoogleMobileAds.Api
{
    public class AdFailedToLoadEventArgs : EventArgs
    {
		// The error reason for which the network could not load an ad.
        public string Message { get; set; }
    }
}
