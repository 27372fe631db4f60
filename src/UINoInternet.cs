using Audio;
using Google.Protobuf;
using Google.Protobuf.Collections;
using UnityEngine;
using UnityEngine.UI;

// Token: 0x02000280 RID: 640
public class UINoInternet : NavPopUp
{
}
