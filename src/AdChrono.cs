/*
 * Chronometer that records an ad type and placement, storing both before calling the parameterless
 * Start.
 */
using UnityEngine;
using System.Timers;
using Galdara.Ads;

public class AdChrono : Chronometer {

	public Galdara.Ads.AdType adType;
	public Network_Placement placement;

    public void Start(Galdara.Ads.AdType adType, Network_Placement placement) {
        this.adType = adType;
        this.placement = placement;
        Start();
    }
}  
