// Stand-in for the game's Parse server: its cloud functions, keeping their data in memory.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Parse
{
    static class CloudServer
    {
        static readonly Dictionary<string, Dictionary<string, object>> ghosts = new Dictionary<string, Dictionary<string, object>>();
        static readonly Dictionary<string, Dictionary<string, object>> users = new Dictionary<string, Dictionary<string, object>>();
        static readonly Dictionary<string, Dictionary<string, object>> weekly = new Dictionary<string, Dictionary<string, object>>();
        static readonly Dictionary<string, string> saves = new Dictionary<string, string>();

        internal static object Call(string name, Dictionary<string, object> p)
        {
            switch (name)
            {
                case "saveUserGhost":
                    ghosts[p["userId"] + "/" + p["seed"]] = p;
                    return true;
                case "getUserGhosts":
                    return GhostsOf(p).Select(g => (object)new ParseObject(new Dictionary<string, object> { { "data", g } })).ToList();
                case "getGhostResults":
                    return GhostsOf(p).Where(g => Equals(g["seed"], p["seed"])).OrderBy(g => Convert.ToDouble(g["finishTime"])).Select(g => (object)new ParseObject(new Dictionary<string, object> {
                        { "userId", g["userId"] }, { "time", g["finishTime"] }, { "seed", g["seed"] }, { "finished", g["finished"] } })).ToList();
                case "updateUser":
                    users[(string)p["id"]] = p;
                    return new ParseObject(p);
                case "getUsers":
                    var found = Ids(p).Where(users.ContainsKey).Select(id => users[id]);
                    string key = (string)p["orderKey"];
                    if (key != "")
                        found = found.OrderBy(u => u[key]);
                    return found.Select(u => (object)new ParseObject(u)).ToList();
                case "updateWeeklyResult":
                    string userId = (string)p["userId"];
                    if (!weekly.ContainsKey(userId) || Convert.ToInt64(weekly[userId]["result"]) < Convert.ToInt64(p["result"]))
                        weekly[userId] = p;
                    return new ParseObject(weekly[userId]);
                case "getUserPrizes":
                    return Ids(p).Where(weekly.ContainsKey).ToDictionary(id => id, id => weekly[id]["result"]);
                case "ping":
                    return users.TryGetValue((string)p["userId"], out var user) ? new Dictionary<string, object>(user) : new Dictionary<string, object>();
                case "saveProgress":
                    saves[(string)p["userId"]] = (string)p["save"];
                    return true;
                case "isProgressFound":
                    return saves.ContainsKey((string)p["userId"]);
                case "getProgress":
                    return saves.TryGetValue((string)p["userId"], out string save) ? save : null;
            }
            throw new InvalidOperationException("No cloud function " + name);
        }

        static IEnumerable<string> Ids(Dictionary<string, object> p)
        {
            return ((List<object>)p["userIds"]).Cast<string>();
        }

        static IEnumerable<Dictionary<string, object>> GhostsOf(Dictionary<string, object> p)
        {
            var ids = new HashSet<string>(Ids(p));
            return ghosts.Values.Where(g => ids.Contains((string)g["userId"])).ToList();
        }
    }
}
