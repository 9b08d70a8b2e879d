/*
 * Holds process-wide session data in static properties set elsewhere: the login token,
 * per-location defaults, help entries, locations, paths and the selected location ids. The current
 * user and the role checks read Token on every call. ShowHelp builds a help URL from the Help list
 * and opens it with the shell.
 */
using Common.DTOs.User;

using Dispatch.Models;
using Dispatch.Models.Account;
using Dispatch.Models.Help;

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace Dispatch.Static
{
    public static class AppState
    {
        public static UserNameDto? CurrentUser => Token?.User;
        public static List<DefaultValueModel>? DefaultValues { get; set; }
        public static List<HelpModel>? Help { get; set; }
        public static List<LocationModel>? Locations { get; set; }
        public static PathModel? Paths { get; set; }
        /// <summary>
        /// Starts as an empty list, not null.
        /// </summary>
        public static List<int> SelectedLocations { get; set; } = [];
        public static DateTime? TestingVehicleRegistrationDateTime { get; set; }
        public static TokenResponse? Token { get; set; }

        public static DefaultValueModel? GetDefaultValues(int id)
        {
            // Returns the first entry whose LocationId matches, or null when no entry matches or
            // DefaultValues is unset.
            return DefaultValues?.FirstOrDefault(d => d.LocationId == id);
        }

        public static void ShowHelp(string keyword)
        {
            var helpPage = GetHelpPage(keyword);

            if (helpPage != null)
            {
                ProcessStartInfo startInfo = new()
                {
                    UseShellExecute = true,
                    FileName = helpPage
                };

                Process.Start(startInfo);
            }
        }

        public static bool UserIsAdmin() => Token?.User.IsAdmin ?? false;

        /// <summary>
        /// Roles nest: an admin or manager also counts as a dispatcher, and UserIsManager accepts
        /// admins. With no Token, all three checks return false.
        /// </summary>
        public static bool UserIsDispatcher() => Token?.User.IsAdmin == true || Token?.User.IsManager == true || Token?.User.IsDispatcher == true;

        public static bool UserIsManager() => Token?.User.IsAdmin == true || Token?.User.IsManager == true;

        private static string? GetHelpPage(string? keyword)
        {
            // The entry keyed "BaseUrl" supplies the root; without it, or with Help null, the
            // result is null and ShowHelp opens nothing.
            var baseAddress = Help?.FirstOrDefault(h => h.Keyword == "BaseUrl")?.HelpPage;

            if (baseAddress == null)
                return null;

            if (!string.IsNullOrEmpty(keyword))
            {
                var helpPage = Help?.FirstOrDefault(h => h.Keyword == keyword)?.HelpPage;

                // For example, root R and a keyword whose HelpPage is "tows" give R/tows.html; an
                // unknown or empty keyword leaves just the root.
                if (helpPage != null)
                    baseAddress += "/" + helpPage + ".html";
            }

            return baseAddress;
        }
    }
}
