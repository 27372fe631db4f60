using System;

// Token: 0x0200027F RID: 639
public class UILoadingProcess : NavPopUp
{
    // Token: 0x060013C7 RID: 5063
    protected override void Awake()
    {
        base.Awake();
    }

    // Token: 0x060013C8 RID: 5064
    public override void ConfigurePreShow(Action<NavPopUp> callback)
    {
        // Adds nothing beyond the base popup behaviour.
        base.ConfigurePreShow(callback);
    }
}
