using System;
using Android.App;
using Android.Preferences;

namespace lite.iscoutfmm2017.dalleno.Helpers
{
    /// <summary>
    /// Reads and writes the app's default shared preferences. Every value is kept as a string.
    /// </summary>
    public static class SharedHelpers
    {
        public static string GetPreferences(string key, string defValue)
        {
            return PreferenceManager.GetDefaultSharedPreferences(Application.Context).GetString(key, defValue);
        }

        public static void SetPreferences(string key, object value)
        {
            PreferenceManager.GetDefaultSharedPreferences(Application.Context).Edit()
                .PutString(key, Convert.ToString(value)).Apply();
        }
    }
}
