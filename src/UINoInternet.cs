using Audio;
using CarConfig;
using Cinemachine;
using DG.Tweening;
using EventUtils;
using FFLib;
using Google.Protobuf;
using Google.Protobuf.Collections;
using OmniaFramework;
using pboiler;
using pcontroller;
using pconfig;
using pmodel;
using prace;
using pskill;
using pui;
using TeamPower;
using TMPro;
using UI.CarZone;
using UnityEngine;
using UnityEngine.UI;

// Token: 0x02000280 RID: 640
public class UINoInternet : NavPopUp
{
}
