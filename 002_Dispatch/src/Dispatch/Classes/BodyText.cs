/*
 * Holds the wording for notices about a held vehicle: a fixed first-notice paragraph, and a
 * final-notice sentence that names the date of the public sale.
 */
using System;

namespace Dispatch.Classes
{
    public static class BodyText
    {
        public const string FIRSTNOTICE = "State of Illinois registration/title records show that you are the last Title/Lien Holder of record for the above described vehicle.  Failure to take possession of the vehicle will be considered a forfeiture of our interest therein, requiring it to be sold at public auction or disposed of pursuant to Section 4-200, et. Seq. of Chapter 95 ½ Illinois Revised Statutes.";

        public static string GetFinalBodyText(DateOnly date)
        {
            // ToLongDateString formats the date with the current culture, so the date's wording
            // follows the user's settings, while the sale time is always 7:00 AM.
            return $"The vehicle will be sold at Public Sale, pursuant to Section 4-200 et. Seq. Illinois Vehicle Code 1986, Chapter 95 ½ Illinois on {date.ToLongDateString()} at 7:00 AM.";
        }
    }
}
