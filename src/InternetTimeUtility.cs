using System;

using System.Collections;
using UnityEngine;
using UnityEngine.Networking;

/// <summary>
/// Utility fora connect to internet and process time
/// </summary>
public class InternetTimeUtility : MonoBehaviour
{
    /// <summary>
    /// Connectivity probe target only; time servers come from serverList. Both are set from
    /// Resources/InternetTimeUtility.json, which points them at a server on this machine.
    /// </summary>
    public string internetRequestServer;

    public string[] timeServers;

    [HideInInspector]
    public string[] serverList { get; private set; }

    private const float TIME_FOR_TRY_AGAIN = 3;

    private const float TIME_BETWEEN_SERVER = 1;

    private float timeWhenTimeUpdated;
    private DateTime? timeFromInternet;

    public static Action<bool> InternetAvailable;
    public static Action InternetTimeIsReady;
    private const float CHECK_INTERNET_TIME = 10;

    private float timeToCheckInternet = 0;
    
    public bool currentInternetState;

    private void OnEnable()
    {
        // The reference is kept so OnDisable can stop this same probe loop.
        CheckInternetConnectionCoroutine = CheckInternetConnection();
        StartCoroutine(CheckInternetConnectionCoroutine);
    }

    private void OnDisable()
    {
        StopCoroutine(CheckInternetConnectionCoroutine);
    }

    void Awake()
    {
        // Survives scene loads, so the fetched time and the running probe persist across scenes.
        DontDestroyOnLoad(this);
        TextAsset settings = Resources.Load<TextAsset>(nameof(InternetTimeUtility));
        if (settings != null)
            JsonUtility.FromJsonOverwrite(settings.text, this);
        SetTimeServers(timeServers);
    }

    /// <summary>
    /// Start coroutine for connect to the internet, if the coroutine was started already do nothing
    /// </summary>
    public void TryUpdateNetTime()
    {
        // Only one fetch runs at a time. A call made while a fetch is in progress is ignored until
        // the coroutine clears the reference at its end.
        if (TryUpdateNetTimeIEnumerator == null)
        {
            timeWhenTimeUpdated = Time.realtimeSinceStartup;
            TryUpdateNetTimeIEnumerator = TryUpdateNetTimeCoroutine();
            StartCoroutine(TryUpdateNetTimeIEnumerator);
        }
    }

    /// <summary>
    /// Connection routine, advance on each server each TIME_BETWEEN_SERVER seconds, try connect until a successfully hit
    /// </summary>
    private IEnumerator TryUpdateNetTimeCoroutine()
    {
        var myHttpWebRequest = default(UnityWebRequest);
        var responseHeader = default(string);
        var result = default(DateTime);
        var done = false;
        var error = false;
        var currentuestIndex = 0;
        while (!done)
        {
            // Wraps the running index over the list, e.g. index 5 with 3 servers gives server 2.
            // serverList must be set and non-empty before a fetch.
            currentuestIndex = currentServerIndex % serverList.Length;

            myHttpWebRequest = UnityWebRequest.Get(serverList[currentuestIndex]);
            yield return myHttpWebRequest.SendWebRequest();
            error = myHttpWebRequest.isNetworkError || myHttpWebRequest.isHttpError;
            if ((int)myHttpWebRequest.responseCode == 200 && !error)
            {
                // Restarts the retry window from the last successful response.
                timeWhenTimeUpdated = Time.realtimeSinceStartup;
                responseHeader = myHttpWebRequest.GetResponseHeader("Date");
                if (responseHeader == null)
                {
                    yield return new WaitForSecondsRealtime(TIME_BETWEEN_SERVER);
                    currentServerIndex++;
                    continue;
                }
                // Expects the HTTP Date layout, such as a three-letter day, a comma, day, month
                // name, year, time and a literal GMT. Any other layout fails the parse and is handled
                // as a server without an answer.
                if (DateTime.TryParseExact(responseHeader, "ddd, dd MMM yyyy HH:mm:ss 'GMT'", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.AssumeUniversal | System.Globalization.DateTimeStyles.AdjustToUniversal, out result))
                {
                    timeFromInternet = result;
                    done = true;
                    myHttpWebRequest.Dispose();
                    if (InternetTimeIsReady != null)
                        InternetTimeIsReady();
                }
                else
                {
                    // Moves to the next server only while no time has been obtained yet and fewer
                    // than TIME_FOR_TRY_AGAIN seconds have passed since the window started.
                    if (timeFromInternet == null && Time.realtimeSinceStartup - timeWhenTimeUpdated < TIME_FOR_TRY_AGAIN)
                    {
                        currentServerIndex++;
                        yield return new WaitForSecondsRealtime(TIME_BETWEEN_SERVER);
                        continue;
                    }
                    break;
                }
            }
            else
            {
                if (timeFromInternet == null && Time.realtimeSinceStartup - timeWhenTimeUpdated < TIME_FOR_TRY_AGAIN)
                {
                    yield return new WaitForSecondsRealtime(TIME_BETWEEN_SERVER);
                    currentServerIndex++;
                    continue;
                }
                // The window is over: Update tries again later.
                break;
            }
        }
        // Clearing this lets TryUpdateNetTime start a new fetch.
        TryUpdateNetTimeIEnumerator = null;
    }


    public void SetTimeServers(string[] timeServers)
    {
        // Replaces the list used by later fetches; the index keeps counting and is wrapped against
        // the new length.
        serverList = timeServers;
    }
    public bool HasTimeFromInternet()
    {
        return timeFromInternet != null;
    }

    public DateTime GetTimeFromInternet()
    {
        // Until a fetch succeeds, falls back to the device's clock, in UTC like the fetched time.
        return timeFromInternet.HasValue ? timeFromInternet.Value : DateTime.UtcNow;
    }

    public DateTime GetTimeFromInternetPlusLocalTimenZone()
    {
        // Only the whole-hour part of the offset is added, so a +5:30 zone adds 5 hours.
        return timeFromInternet != null ? timeFromInternet.Value.AddHours(TimeZone.CurrentTimeZone.GetUtcOffset(timeFromInternet.Value).Hours) : DateTime.Now;
    }


    /// <summary>
    /// While the internet is up and no time has come from it, tries every CHECK_INTERNET_TIME seconds
    /// </summary>
    private void Update()
    {
        if (currentInternetState && !HasTimeFromInternet() && Time.realtimeSinceStartup >= timeToCheckInternet)
        {
            timeToCheckInternet = Time.realtimeSinceStartup + CHECK_INTERNET_TIME;
            TryUpdateNetTime();
        }
    }

    /// <summary>
    /// Periodically checks whether the internet is available and notifies when the state changes
    /// </summary>
    private IEnumerator CheckInternetConnection()
    {
        var myHttpWebRequest = default(UnityWebRequest);
        while (true)
        {
            myHttpWebRequest = UnityWebRequest.Get(internetRequestServer);
            yield return myHttpWebRequest.SendWebRequest();
            bool isInternetAvailable = !myHttpWebRequest.isNetworkError;
            myHttpWebRequest.Dispose();
            // Listeners hear only changes. Since the state starts false, the first successful
            // probe reports true.
            if (isInternetAvailable != currentInternetState)
            {
                currentInternetState = isInternetAvailable;

                if (InternetAvailable != null)
                    InternetAvailable(isInternetAvailable);
            }
            // The wait starts after each response, so probes are at least CHECK_INTERNET_TIME
            // seconds apart plus request time.
            yield return new WaitForSecondsRealtime(CHECK_INTERNET_TIME);
        }
    }

    private IEnumerator CheckInternetConnectionCoroutine;
    private int currentServerIndex;
    private IEnumerator TryUpdateNetTimeIEnumerator;
}
