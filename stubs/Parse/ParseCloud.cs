// Stand-in for the Parse client: what the scripts call, answered by the in-memory CloudServer.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using MiniJSON;

namespace Parse
{
    public static class ParseCloud
    {
        /// <summary>The parameters travel as JSON, as to the real server; an unknown function faults.</summary>
        public static Task<T> CallFunctionAsync<T>(string name, IDictionary<string, object> parameters)
        {
            try
            {
                var sent = (Dictionary<string, object>)Json.Deserialize(Json.Serialize(parameters));
                return Task.FromResult((T)CloudServer.Call(name, sent));
            }
            catch (Exception e)
            {
                return Task.FromException<T>(e);
            }
        }
    }
}
