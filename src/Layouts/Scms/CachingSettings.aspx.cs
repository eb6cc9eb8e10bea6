/*
 * Edits the cache manager settings inherited from AdminPage, with separate profile and item
 * caching options for anonymous and authenticated users. Page_Load copies the stored values into
 * the form on the first request only. ButtonSave_Click checks the form digest and the validators,
 * writes the values back, calls Update, and then hands off to the base class's cancel handler.
 * Expiration times are in minutes and are written only while the matching caching option is on.
 */
using System;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Utilities;
using Microsoft.SharePoint.WebControls;
using Microsoft.SharePoint.Publishing;
using Scms.Lib.Pages;
using Scms.Lib;

namespace Scms.Deployment.Template.Layouts.Scms
{
	/// <summary>
	/// Scms.Deployment.Template.Layouts.Scms
	/// </summary>
	public partial class CachingSettings : AdminPage
	{
		/// <summary>
		/// OnLoad routine - shows the current caching settings.
		/// </summary>
		protected void Page_Load(object sender, EventArgs e)
		{
			// Filling the form only on the first request keeps values the user typed across
			// postbacks.
			if (!base.IsPostBack)
			{
                this.cbxAnonymousEnableProfileCaching.Checked = base.CacheManagerSettings.AnonymousSettings.IsEnabled;
                this.txtAnonymousProfileExpirationTime.Text = base.CacheManagerSettings.AnonymousSettings.ExpirationTimeFromMinutes.ToString();
                this.cbxAnonymousEnableItemCaching.Checked = base.CacheManagerSettings.AnonymousSettings.IsItemCachingEnabled;
                this.txtAnonymousItemExpirationtime.Text = base.CacheManagerSettings.AnonymousSettings.ItemExpirationTimeFromMinutes.ToString();
 
                this.cbxAuthenticatedEnableProfileCaching.Checked = base.CacheManagerSettings.AuthenticatedUserSettings.IsEnabled;
                this.txtAuthenticatedProfileExpirationTime.Text = base.CacheManagerSettings.AuthenticatedUserSettings.ExpirationTimeFromMinutes.ToString();
                this.cbxAuthenticatedEnableItemCaching.Checked = base.CacheManagerSettings.AuthenticatedUserSettings.IsItemCachingEnabled;
                this.txtAuthenticatedItemExpirationtime.Text = base.CacheManagerSettings.AuthenticatedUserSettings.ItemExpirationTimeFromMinutes.ToString();                
			}
		}

		/// <summary>
		/// Event handler for the Click event of the ButtonSave button.
		/// </summary>
		protected void ButtonSave_Click(object sender, EventArgs e)
		{
			// Both the digest check and the postback check must pass; a failure of either throws
			// before any setting is changed.
			if (!SPUtility.ValidateFormDigest() || !base.Page.IsPostBack)
			{
                throw new System.Security.SecurityException("System error: no valid form.");
			}

            // Invalid input skips both the update and the hand-off, so the page renders again with
            // the validator messages.
            if (Page.IsValid)
            {
                base.CacheManagerSettings.AnonymousSettings.IsEnabled = this.cbxAnonymousEnableProfileCaching.Checked;
                // With profile caching off, the anonymous item caching flag and both stored times
                // keep their previous values.
                if (base.CacheManagerSettings.AnonymousSettings.IsEnabled)
                {
                    // An empty box leaves the stored time unchanged; int.Parse throws on
                    // non-numeric text, so this relies on the validators having rejected such
                    // input.
                    if (this.txtAnonymousProfileExpirationTime.Text.Length > 0)
                    {
                        base.CacheManagerSettings.AnonymousSettings.ExpirationTimeFromMinutes = int.Parse(this.txtAnonymousProfileExpirationTime.Text);
                    }
                    base.CacheManagerSettings.AnonymousSettings.IsItemCachingEnabled = this.cbxAnonymousEnableItemCaching.Checked;
                    // For example, profile caching on with 30, item caching off with 5, stores
                    // IsEnabled true, 30 minutes and item caching false, and keeps the old item
                    // time.
                    if (base.CacheManagerSettings.AnonymousSettings.IsItemCachingEnabled && this.txtAnonymousItemExpirationtime.Text.Length > 0)
                    {
                        base.CacheManagerSettings.AnonymousSettings.ItemExpirationTimeFromMinutes = int.Parse(this.txtAnonymousItemExpirationtime.Text);
                    }
                }

                // Authenticated users follow the same rules, independent of the anonymous choices.
                base.CacheManagerSettings.AuthenticatedUserSettings.IsEnabled = this.cbxAuthenticatedEnableProfileCaching.Checked;
                if (base.CacheManagerSettings.AuthenticatedUserSettings.IsEnabled)
                {
                    if (this.txtAuthenticatedProfileExpirationTime.Text.Length > 0)
                    {
                        base.CacheManagerSettings.AuthenticatedUserSettings.ExpirationTimeFromMinutes = int.Parse(this.txtAuthenticatedProfileExpirationTime.Text);
                    }
                    base.CacheManagerSettings.AuthenticatedUserSettings.IsItemCachingEnabled = this.cbxAuthenticatedEnableItemCaching.Checked;
                    if (base.CacheManagerSettings.AuthenticatedUserSettings.IsItemCachingEnabled && this.txtAuthenticatedItemExpirationtime.Text.Length > 0)
                    {
                        base.CacheManagerSettings.AuthenticatedUserSettings.ItemExpirationTimeFromMinutes = int.Parse(this.txtAuthenticatedItemExpirationtime.Text);
                    }
                }

                // Update is called once, after both groups have been set.
                base.CacheManagerSettings.Update();
                base.CancelButtonClick(sender, e);
            }
		}

		/// <summary>
		/// Gets a value indicating the rights required by this page.
		/// </summary>
		protected override SPBasePermissions RightsRequired
		{
			get
			{
				// ManageWeb is the permission this page reports to AdminPage as required.
				return SPBasePermissions.ManageWeb;
			}
		}
	}
}
