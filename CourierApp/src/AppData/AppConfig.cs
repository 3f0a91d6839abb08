/*
 * The app's settings store. Every page makes its own AppConfig, and all of them share one set of
 * values: Application.Current.Properties, which the platform's IDeserializer keeps on the device,
 * so a login saved here (UserID, TokenID, Validity) is still there on the next start.
 */
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace CourierApp.AppData
{
    public class AppConfig
    {
        /// <summary>
        /// Used only while no Application exists yet; nothing in it is saved.
        /// </summary>
        static readonly IDictionary<string, object> memory = new Dictionary<string, object>();

        static IDictionary<string, object> Settings
        {
            get { return Application.Current != null ? Application.Current.Properties : memory; }
        }

        /// <summary>
        /// The value saved under key, or "" for a key never set, so callers can test
        /// ToString() == "".
        /// </summary>
        public object GetSetting(string key)
        {
            object value;
            return Settings.TryGetValue(key, out value) ? value : "";
        }

        /// <summary>
        /// Values are kept as text (callers read them back through ToString(), Convert.ToDouble or
        /// Convert.ToDateTime), which is what the platform's store persists.
        /// </summary>
        public void SetSetting(string key, object value)
        {
            Settings[key] = value == null ? "" : value.ToString();
            Save();
        }

        /// <summary>
        /// Forgets every value but the screen size: LocationStartPage measures that once, and the
        /// sign-in pages (StartPage's LOGIN/SIGNUP after a guest's LOG OUT) read DeviceWidth.
        /// </summary>
        public void ClearSettings()
        {
            foreach (var key in new List<string>(Settings.Keys))
                if (key != "DeviceWidth" && key != "DeviceHeight")
                    Settings.Remove(key);
            Save();
        }

        /// <summary>
        /// Hands the values to the platform's IDeserializer; without one they stay in memory.
        /// </summary>
        static void Save()
        {
            if (Application.Current != null && DependencyService.Get<IDeserializer>() != null)
                Application.Current.SavePropertiesAsync();
        }
    }
}
