/*
 * Places where a subscription offer can be shown, with start_session as the zero default.
 */
using UnityEngine;

public enum Subscription_Placement
{
    start_session,
    main_menu_interstitial,
    IAP_shop_interstitial,
    main_menu_button,
    pause_button,
    garage_button
}
