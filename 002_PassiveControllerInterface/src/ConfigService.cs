/*
 * Reads the UseMAPM switch and the outside services' addresses from app.json in the folder given
 * by PCData.appData, deserializing the whole file with Newtonsoft.Json on every call.
 */
using System.Collections.Generic;
using System.IO;
using HGA_Test_Utility.Model;
using Newtonsoft.Json;
using PassiveControllerLogic.Epicor;
using PassiveControllerData;

namespace PassiveControllerInterface
{
    /// Application settings model
    public class AppSettings
    {
        public bool UseMAPM { get; set; }

        // Where the outside services are (README: the stand-ins on this machine); a setting left
        // out keeps the address the code names.
        /// <summary>Employee page of the parts test-log site (EVDARIAWebPageLauncher).</summary>
        public string PartsTestingUrl { get; set; }
        /// <summary>Extra Chrome arguments, e.g. headless ones where there is no desktop.</summary>
        public List<string> BrowserArguments { get; set; }
        /// <summary>Replaces BomDatabaseReader's connection string.</summary>
        public string BomConnectionString { get; set; }
        /// <summary>Root of the drawings (DrawingSearch); a relative one is under PCData.appData.</summary>
        public string DrawingsFolder { get; set; }
        /// <summary>SMTP server and crash report folder of the crash e-mails.</summary>
        public EmailConfiguration Email { get; set; }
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
            var settings = JsonConvert.DeserializeObject<AppSettings>(File.ReadAllText(ConfigPath));
            if (!string.IsNullOrEmpty(settings?.BomConnectionString))
                BomDatabaseReader.ConnectionString = settings.BomConnectionString;
            return settings;
        }
    }
}
