/*
 * Both static getters return constant strings, so callers need no App instance.
 */
using System;

namespace MelteRia.Security
{
    public class App
    {
        public static String GetAppID() { return "YOUR_APP_ID"; }
        public static String GetAppToken() { return "YOUR_APP_TOKEN"; }
    }
}
