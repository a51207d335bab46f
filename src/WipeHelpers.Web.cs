/*
 * Handles update checks and opening web pages. CheckForUpdate asks a server for the newest version
 * and compares it with the running one. The two Start methods run the form's update worker in the
 * background, one on demand and one at most weekly. The home page opens from the status button
 * only while the update-found text is shown.
 */
using System;
using System.Diagnostics;
using System.Net;
using DevComponents.DotNetBar;

namespace XLDelete2
{
    static partial class WipeHelpers
    {
        internal static UpdateCheck.UpdateStatus CheckForUpdate(string productName, string productId, string url, string version)
        {
            // Asks url?product=..&id=..&version=.. for the newest version, answered as plain text.
            try
            {
                // Only the query values are escaped; url is used as given and must already be a
                // full address.
                var query = String.Format("{0}?product={1}&id={2}&version={3}", url, Uri.EscapeDataString(productName), Uri.EscapeDataString(productId), Uri.EscapeDataString(version));
                using (var client = new WebClient())
                {
                    // Example: reply "2.1.0" against version "2.0.5+abc" compares 2.1.0 with 2.0.5
                    // and gives UpdateFound; equal versions give UpToDate.
                    var newest = new Version(client.DownloadString(query).Trim());
                    // The build metadata after "+" (source revision) is no part of the version.
                    return newest > new Version(version.Split('+')[0]) ? UpdateCheck.UpdateStatus.UpdateFound : UpdateCheck.UpdateStatus.UpToDate;
                }
            }
            catch (Exception)
            {
                // Network errors and any reply Version cannot parse all end here as Failed.
                return UpdateCheck.UpdateStatus.Failed;
            }
        }

        internal static void OpenUrl(frmMain form, string url)
        {
            try
            {
                // The URL is handed to the shell, which opens it with the default handler for its
                // scheme.
                Process.Start(url);
            }
            catch (Exception)
            {
                TaskDialog.Show("Error", eTaskDialogIcon.Stop, "Failed to launch default web browser.", String.Format("XL Delete was unable to load {0} using your default web browser.", url), eTaskDialogButton.Ok, eTaskDialogBackgroundColor.Default);
            }
        }

        internal static void OpenSupportSite(frmMain form)
        {
            OpenUrl(form, XLDelete2.Properties.Settings.Default.SupportSite);
        }

        internal static void StartWeeklyUpdateCheck(frmMain form)
        {
            // The automatic check runs at most once a week.
            if (XLDelete2.Properties.Settings.Default.LastUpdate.AddDays(7) <= DateTime.Today && !form.updateWorker.IsBusy)
            {
                // Example: a LastUpdate seven days before today qualifies, six days before does
                // not; IsBusy keeps a second run from starting while one is active.
                form.updateWorker.RunWorkerAsync();
            }
        }

        internal static void ShowUpdateFound(frmMain form)
        {
            TaskDialog.Show("Update Check", eTaskDialogIcon.Information, "An update has been found.", "A newer version of XL Delete is available. Click the update status on the toolbar to visit the home page.", eTaskDialogButton.Ok, eTaskDialogBackgroundColor.Default);
        }

        internal static void StartUpdateCheck(frmMain form)
        {
            if (!form.updateWorker.IsBusy)
            {
                form.updateWorker.RunWorkerAsync();
            }
        }

        internal static void OpenHomePageIfUpdateFound(frmMain form)
        {
            if (form.updateStatusButton.Text == "An update has been found.")
            {
                OpenUrl(form, XLDelete2.Properties.Settings.Default.HomePage);
            }
        }
    }
}
