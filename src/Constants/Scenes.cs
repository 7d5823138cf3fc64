/*
 * Names each scene as a constant and reports which scene is loaded by comparing
 * Application.loadedLevelName against them, so each check reflects the level loaded most recently.
 */
using UnityEngine;

namespace Constants
{
    /// <summary>
    ///     String constants which are equal to the name of a scene.
    /// </summary>
    public static class Scenes
    {
        public const string LOADING = "Loading";
        public const string CAR_SHOP = "carShop";

        public const string MENU = "StartMenu";

        public const string RACE_WINTER_DAY = "prototype_3_winter";
        public const string RACE_WINTER_NIGHT = "prototype_3_winter_night";

        public const string RACE_DESERT_DAY = "Desert_DAY";
        public const string RACE_DESERT_NIGHT = "Desert_NIGHT";

        public const string RACE_CITY_DAY = "City_DAY";
        public const string RACE_CITY_NIGHT = "City_NIGHT";

        public const string RACE_TUTORIAL = "City_DAY_tutorial";

        public static bool IsInCarShop()
        {
            return Application.loadedLevelName == CAR_SHOP;
        }

        public static bool IsNightScene()
        {
            // Unlike the other checks, this lowercases the name and matches a substring, so any
            // scene containing "_night" counts; for example "Desert_NIGHT" becomes "desert_night"
            // and matches.
            return Application.loadedLevelName.ToLower().Contains("_night");
        }
        
        public static bool IsInGame()
        {
            var name = Application.loadedLevelName;
            
            // Covers only the six race scenes, so the tutorial scene returns false here and is
            // reported by IsTutorial instead.
            return name == RACE_CITY_DAY || name == RACE_CITY_NIGHT || 
                   name == RACE_DESERT_DAY || name == RACE_DESERT_NIGHT ||   
                   name == RACE_WINTER_DAY || name == RACE_WINTER_NIGHT;
        }
        
        public static bool IsTutorial()
        {
            return Application.loadedLevelName == RACE_TUTORIAL;
        }
    }
}
