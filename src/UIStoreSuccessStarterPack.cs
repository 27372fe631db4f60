using System;
using Cinemachine;
using Google.Protobuf;
using Google.Protobuf.Collections;
using UnityEngine;
using UnityEngine.UI;

// Token: 0x02000285 RID: 645
public class UIStoreSuccessStarterPack : NavPopUp
{
    // Token: 0x060013E2 RID: 5090
    public override void ConfigurePreShow(Action<NavPopUp> callback)
    {
        base.ConfigurePreShow(callback);
        // The sound plays before the popup shows.
        this.audioFX.ReproduceUISoundEffect();
    }

    // Token: 0x0400105F RID: 4191
    public Text lbAmount;

    // Token: 0x04001060 RID: 4192
    public Audio.ManagerAudio.UI_AudioEvent audioFX;
}
