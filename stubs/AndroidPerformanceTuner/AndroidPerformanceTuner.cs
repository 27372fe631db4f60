// Stand-in for the Android Performance Tuner (Google.Android.PerformanceTuner), frame-time telemetry for the
// store console. There is no device or console here: it logs the fidelity and annotation it is given and uploads
// nothing, so it never raises onReceiveUploadLog. The messages (FidelityParams, Annotation ...) are the game's own.
using System;
using UnityEngine;

namespace Google.Android.PerformanceTuner
{
    public class UploadRequest
    {
        public string name { get; }
        public UploadRequest(string name) { this.name = name; }
    }

    public class AndroidPerformanceTuner<TFidelity, TAnnotation>
    {
        public Action<UploadRequest> onReceiveUploadLog;

        public void Start() { Debug.Log("PerformanceTuner: started"); }

        public void SetCurrentAnnotation(TAnnotation annotation) { Debug.Log("PerformanceTuner: annotation " + annotation); }

        public void SetFidelity(TFidelity fidelity) { Debug.Log("PerformanceTuner: fidelity " + fidelity); }
    }
}
