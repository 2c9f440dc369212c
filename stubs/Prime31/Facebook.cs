// Stand-in for the Facebook Android plug-in, a sign-in service: there is no session, every log-in fails
// with an error, and graph requests are recorded but get no answer. A test may raise the plug-in's
// events itself; a log-in success that a test raises opens a session until log-out.
using System;
using System.Collections.Generic;

public static class FacebookAndroid
{
    public sealed class Request
    {
        public string path, httpMethod;
        public Dictionary<string, string> parameters;
    }

    public static string appId;
    internal static bool session;
    public static readonly List<Request> requests = new List<Request>();

    public static void Reset()
    {
        appId = null;
        session = false;
        requests.Clear();
        FacebookAndroidManager.Reset();
    }

    public static bool init(string appId)
    {
        FacebookAndroid.appId = appId;
        return true;
    }

    public static bool isSessionValid() => session;

    public static void logout() => session = false;

    /// <summary>Opens no session: the log-in fails at once.</summary>
    public static void login() => FacebookAndroidManager.RaiseLoginDidFail("Facebook could not be reached.");

    public static void graphRequest(string path, string httpMethod, Dictionary<string, string> parameters) =>
        requests.Add(new Request { path = path, httpMethod = httpMethod, parameters = parameters });
}

public static class FacebookAndroidManager
{
    public static event Action<object> graphRequestDidSucceedEvent;
    public static event Action loginDidSucceedEvent;
    public static event Action<string> loginDidFailEvent;

    internal static void Reset()
    {
        graphRequestDidSucceedEvent = null;
        loginDidSucceedEvent = null;
        loginDidFailEvent = null;
    }

    public static void RaiseGraphRequestDidSucceed(object result) => graphRequestDidSucceedEvent?.Invoke(result);
    public static void RaiseLoginDidSucceed()
    {
        FacebookAndroid.session = true;
        loginDidSucceedEvent?.Invoke();
    }
    public static void RaiseLoginDidFail(string error) => loginDidFailEvent?.Invoke(error);
}
