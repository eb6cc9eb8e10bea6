/*
 * Holds a web's caching settings for anonymous users and for signed-in users, each kept as one
 * semicolon-joined string under its own property-bag key. The constructor parses both strings
 * once. Changes made to the returned CacheSettings objects reach the web only when Update writes
 * both strings back.
 */
using System;
using Microsoft.SharePoint;

namespace Scms.Lib.ScmsObjects
{
    /// <summary>
    /// The profile and item caching settings of one kind of user.
    /// </summary>
    public class CacheSettings
    {
        public bool IsEnabled { get; set; }
        public int ExpirationTimeFromMinutes { get; set; } = 60;
        public bool IsItemCachingEnabled { get; set; }
        public int ItemExpirationTimeFromMinutes { get; set; } = 60;

        /// <summary>
        /// A null or empty string gives the defaults: caching off, with 60-minute expirations.
        /// Otherwise four parts are read in the order ToString writes them. A missing part throws
        /// IndexOutOfRangeException, and a part that is not a bool or an int throws
        /// FormatException.
        /// </summary>
        internal static CacheSettings Parse(string value)
        {
            CacheSettings settings = new CacheSettings();
            if (!string.IsNullOrEmpty(value))
            {
                string[] parts = value.Split(';');
                settings.IsEnabled = bool.Parse(parts[0]);
                settings.ExpirationTimeFromMinutes = int.Parse(parts[1]);
                settings.IsItemCachingEnabled = bool.Parse(parts[2]);
                settings.ItemExpirationTimeFromMinutes = int.Parse(parts[3]);
            }
            return settings;
        }

        public override string ToString()
        {
            // Enabled, 30 minutes, item caching off and 60 minutes give True;30;False;60, which
            // Parse reads back into the same four values.
            return string.Join(";", IsEnabled, ExpirationTimeFromMinutes, IsItemCachingEnabled, ItemExpirationTimeFromMinutes);
        }
    }

    /// <summary>
    /// The caching settings of a web, kept in its property bag. A web that never stored any has
    /// the defaults.
    /// </summary>
    public class CacheManagerSettings
    {
        private const string AnonymousKey = "scms_cachesettings_anonymous";
        private const string AuthenticatedKey = "scms_cachesettings_authenticated";
        private readonly SPWeb _web;

        public CacheManagerSettings(SPWeb web)
        {
            _web = web;
            AnonymousSettings = CacheSettings.Parse(web.AllProperties[AnonymousKey] as string);
            AuthenticatedUserSettings = CacheSettings.Parse(web.AllProperties[AuthenticatedKey] as string);
        }

        public CacheSettings AnonymousSettings { get; private set; }
        public CacheSettings AuthenticatedUserSettings { get; private set; }

        public void Update()
        {
            // Both keys are written every time, so a web that only had defaults gets them stored
            // as well.
            _web.AllProperties[AnonymousKey] = AnonymousSettings.ToString();
            _web.AllProperties[AuthenticatedKey] = AuthenticatedUserSettings.ToString();
            _web.Update();
        }
    }
}
