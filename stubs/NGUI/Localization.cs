// Stand-in for NGUI (the UI package): just what the scripts use.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

/// <summary>Reads the project's Localization.csv (KEY,English) beside the program.</summary>
public static class Localization
{
    static Dictionary<string, string> texts;

    public static string Get(string key)
    {
        if (texts == null)
            texts = File.ReadLines(Path.Combine(AppContext.BaseDirectory, "Localization.csv")).Skip(1)
                .Select(line => line.Split(',', 2)).Where(p => p.Length == 2).ToDictionary(p => p[0], p => p[1]);
        return key != null && texts.TryGetValue(key, out string text) ? text : key;
    }
}
