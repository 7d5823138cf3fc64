/*
 * Wraps Parse cloud functions in static and instance methods. Each method packs its arguments into
 * a parameter dictionary, calls a named function, returns to the main thread and passes the result
 * or its default to a callback. The list-returning calls turn the raw object list into typed
 * entries. GetGhostResults also sends a seed read from config. The ghost and progress calls are
 * static, while the user and weekly-result calls need an instance.
 */
using System.Collections.Generic;
using ObreDor.Social;
using Parse;
using UnityEngine;

namespace ObreDor.Social
{
    /// <summary>
    /// Wrappers over Parse cloud functions; every callback runs on the main thread through
    /// OnMainThread. A failed or cancelled call still calls back, with false, null or an empty list.
    /// </summary>
    public class ParseServer : MonoBehaviour
    {

        public static void SaveUserGhost(Dictionary<string, object> data, System.Action<bool> callback)
        {
            // The dictionary goes out unchanged as the function parameters. GhostRecorder passes
            // its serialized PVPData here.
            ParseCloud.CallFunctionAsync<bool>("saveUserGhost", data).OnMainThread().Then(t =>
                {
                    // The result is true only when the call succeeded and the function returned
                    // true; a failed or cancelled call gives false.
                    bool result = t.ResultOrDefault();
                    callback.CallCallback(result);   
                });
        }

        /// <summary>
        /// Entries that are not ParseObject are skipped. Each recording is read from its "data"
        /// field, and the list keeps server order. A failed or cancelled call gives an empty list.
        /// </summary>
        public static void GetUserGhosts( IEnumerable<string> ids, System.Action<List<PVPData>> callback)
        {
            var parameterDictionary = new Dictionary<string, object>();
            parameterDictionary.Add("userIds", ids);
            // The list is created before the call but filled only in the continuation, so the
            // callback receives it complete.
            var result = new List<PVPData>();
            
            ParseCloud.CallFunctionAsync<List<object>>("getUserGhosts", parameterDictionary).OnMainThread().Then(t =>
                {
                foreach (var data in t.ResultOrDefault() ?? new List<object>())
                    {
                        var pvpDataFromParse = data as ParseObject;
                        if ( pvpDataFromParse == null )
                            continue;
                        // The "data" field holds the serialized recording, which
                        // PVPData.DataFromDictionary rebuilds.
                        var ghostData = pvpDataFromParse.Get<Dictionary<string,object>>("data");
                        var ghost = PVPData.DataFromDictionary(ghostData);
                        result.Add(ghost);
                    }
                callback.CallCallback(result);   
                });
        }

        public static void GetGhostResults(IEnumerable<string> ids, System.Action<List<GhostTime>> callback)
        {
            var seed = WellalorConfig.Get<int>("multiplayer_seed");
            // Unlike GetUserGhosts, this call sends a seed along with the ids, read from the
            // multiplayer_seed config key at call time.
            var parameterDictionary = new Dictionary<string, object> { { "userIds", ids }, { "seed", seed } };
            ParseCloud.CallFunctionAsync<List<object>>("getGhostResults", parameterDictionary).OnMainThread().Then(t =>
                {
                    var result = new List<GhostTime>();
                    // A failed or cancelled call gives an empty list.
                    foreach (var data in t.ResultOrDefault() ?? new List<object>())
                    {
                        var pvpDataFromParse = data as ParseObject;
                        if ( pvpDataFromParse == null )
                            continue;
                        var ghostTime = GhostTime.DataFromDictionary(pvpDataFromParse);
                        result.Add(ghostTime);
                    }
                    callback.CallCallback(result);   
                });
        }

        public void SaveUser(LeaderboardUser player, System.Action<ParseObject> callback)
        {
            // LeaderboardUser.Save builds the parameter dictionary, so it decides which fields the
            // server receives.
            var parameterDictionary = player.Save();
            ParseCloud.CallFunctionAsync<ParseObject>("updateUser", parameterDictionary).
                OnMainThread().
                Then(t => callback.CallCallback(t.ResultOrDefault()));
        }

        public void SaveWeeklyResult(string id,int result,System.Action<ParseObject> callback)
        {
            // The result travels as an int under the key "result", paired with the user id.
            var parameterDictionary = new Dictionary<string, object> { { "userId", id }, { "result", result } };
            ParseCloud.CallFunctionAsync<ParseObject>("updateWeeklyResult", parameterDictionary).
                OnMainThread().
                Then(t=>callback.CallCallback(t.ResultOrDefault()));
        }

        public void GetWeeklyResult(string id, IEnumerable<string> ids,System.Action<Dictionary<string,object>> callback)
        {
            var parameterDictionary = new Dictionary<string, object> { { "userId", id }, { "userIds", ids } };

            // On failure or cancel the callback gets null rather than an empty dictionary.
            ParseCloud.CallFunctionAsync<Dictionary<string,object>>("getUserPrizes", parameterDictionary).
                OnMainThread().
                Then(t => callback.CallCallback(t.ResultOrDefault()));

        }

        /// <summary>
        /// orderKey defaults to an empty string, which is still sent to the server.
        /// </summary>
        public void GetUsers( IEnumerable<string> ids, string orderKey = "", System.Action<List<ParseObject>> callback = null)
        {
            var parameterDictionary = new Dictionary<string, object> { { "userIds", ids }, { "orderKey", orderKey } };
            ParseCloud.CallFunctionAsync<List<object>>("getUsers", parameterDictionary).
                OnMainThread().
                Then(t =>
                    {
                        var result = new List<ParseObject>();
                        // Entries that are not ParseObject become null entries here instead of
                        // being skipped; a failed or cancelled call gives an empty list.
                        foreach (var data in t.ResultOrDefault() ?? new List<object>())
                            result.Add(data as ParseObject);
                        callback.CallCallback(result);
                    });
        }


        public static void SaveProgress(string id, string userSave, System.Action<bool> callback)
        {
            // The save string is sent as is, and the callback gets true only when the server
            // confirms.
            var parameterDictionary = new Dictionary<string, object> { { "userId", id }, { "save", userSave } };
            ParseCloud.CallFunctionAsync<bool>("saveProgress", parameterDictionary).
                OnMainThread().
                Then(t => callback.CallCallback(t.ResultOrDefault()));

        }

        public static void HasProgress(string id, System.Action<bool> callback)
        {
            var parameterDictionary = new Dictionary<string, object> { { "userId", id } };
            // False covers both no saved progress and a failed call, so a caller cannot tell the
            // two apart.
            ParseCloud.CallFunctionAsync<bool>("isProgressFound", parameterDictionary).
                OnMainThread().
                Then(t => callback.CallCallback(t.ResultOrDefault()));
        }

        public static void GetProgress(string id, System.Action<string> callback)
        {
            var parameterDictionary = new Dictionary<string, object> { { "userId", id } };
            // On failure or cancel the callback gets a null string.
            ParseCloud.CallFunctionAsync<string>("getProgress", parameterDictionary).
                OnMainThread().
                Then(t => callback.CallCallback(t.ResultOrDefault()));
        }

        public static void GetPrizes(string id, System.Action<Dictionary<string,object>> callback)
        {
            var parameterDictionary = new Dictionary<string, object> { { "userId", id } };
            // This calls the cloud function named "ping", and the callback gets its dictionary
            // result or null on failure.
            ParseCloud.CallFunctionAsync<Dictionary<string,object>>("ping", parameterDictionary).
                OnMainThread().
                Then(t => callback.CallCallback(t.ResultOrDefault()));
        }
    }

}
