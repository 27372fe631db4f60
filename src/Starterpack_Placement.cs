/*
 * Places where a starter pack offer can be shown, with store_popup as the zero default.
 */
using UnityEngine;
using UnityEngine.UI;

public enum Starterpack_Placement
{
    store_popup,
    door_animation,
    store_scroll,
    main_menu,
    pause,
    hd_mainMenu_button,
    hd_store_popup,
    hd_mainmenu_popup
}
