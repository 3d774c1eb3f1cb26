/*
 * Reads the UseMAPM switch from app.json in the folder given by PCData.appData, deserializing the
 * whole file with Newtonsoft.Json on every call.
 */
using System.IO;
using Newtonsoft.Json;
using PassiveControllerData;

namespace PassiveControllerInterface
{
    /// Application settings model
    public class AppSettings
    {
        public bool UseMAPM { get; set; }
    }
    
    public static class ConfigService
    {
        /// <summary>
        /// Built once when the class is first used, so later changes to PCData.appData are not
        /// picked up.
        /// </summary>
        private static readonly string ConfigPath =
            PCData.appData + @"\app.json";

        /// Load configuration from app.json
        public static AppSettings LoadConfig()
        {
            if (!File.Exists(ConfigPath))
                throw new FileNotFoundException("Missing app.json configuration file.");

            // Properties absent from the JSON keep their defaults, so a missing UseMAPM reads as
            // false; an empty file yields null rather than an AppSettings.
            return JsonConvert.DeserializeObject<AppSettings>(File.ReadAllText(ConfigPath));
        }
    }
}
