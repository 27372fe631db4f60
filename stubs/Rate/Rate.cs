// Stand-in for the rate-the-app plugin (Rate): the store page and the platform's in-app review. The store
// page opens through Application.OpenURL; there is no in-app review service here, so a review request shows
// nothing.
using System;
using UnityEngine;

namespace Rate
{
    public class BaseRateInformer
    {
        public enum ConnectionType { CONNECTION_FAILED, NOT_AUTHORIZED, REACHABLE }

        readonly string url;

        public BaseRateInformer(string url, ConnectionType type)
        {
            this.url = url;
            Type = type;
        }

        public ConnectionType Type { get; private set; }

        public void OpenPage() { Application.OpenURL(url); }
    }

    // The store whose page the game is rated on; a store page needs no sign-in, so it answers whether it can
    // be reached.
    public class BaseStore
    {
        readonly string url;

        public BaseStore(string url) { this.url = url; }

        public void IsAuthorizationNeeded(Action<BaseRateInformer> callback)
        {
            callback(new BaseRateInformer(url, Application.internetReachability == NetworkReachability.NotReachable ? BaseRateInformer.ConnectionType.CONNECTION_FAILED : BaseRateInformer.ConnectionType.REACHABLE));
        }
    }

    public class InAppReviewRating
    {
        public void RequestReview() { Debug.Log("InAppReviewRating: no in-app review service here"); }
    }
}
