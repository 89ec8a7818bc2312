/*
 * Static helpers shared by the app's screens. They cover permission and connectivity checks, date
 * and time formatting, document expiry checks, validation and as-you-type formatting of form
 * fields, and conversion of shift data for calendar display. Shift data moves in two directions.
 * GroupShifts buckets identical shifts with GetGroupOfSimilarShifts, lays each bucket on a
 * day-by-day map from FillDatesForRange and turns each run of consecutive days into a
 * GroupedShiftModel through CreateNewGroup and GetOffset, while ExpandShifts turns such ranges
 * back into one ExpandedShiftModel per day. GetOffset and IsShiftTimePlanned share one convention:
 * an unplanned time is midnight carried with a zero offset. Culture-specific date text reads the
 * static UriFactory.languageId, which SetUriFactoryLanguageId writes, so the language has to be
 * set before those strings are built.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using System.IO;
using System.Linq;
using DraveRel.Core;
using DraveRel.Utilities;
using DraveRel.Core.DependencyServices;
using Core.Managers;
using Plugin.Permissions.Abstractions;
using Plugin.Permissions;
using System.Net.Http;
using System.Reflection;
using Core;
using System.Text.RegularExpressions;
using Newtonsoft.Json;
using ImageCircle.Forms.Plugin.Abstractions;
using System.Net;
using Core.Exceptions;
using Core.SharedModel;
using System.Text;
using System.Collections.ObjectModel;
using Xamarin.Essentials;
using Core.Helpers;
using System.Threading.Tasks;

namespace Core
{
    /// <summary>
    /// Common Helper Class
    /// </summary>
    public static class Common
    {
        /// <summary>
        /// Check Location Permission
        /// </summary>
        /// <returns>Status- true or false</returns>
        public async static Task<bool> IsLocationPermissionGrantedAsync(bool isToAskPermission)
        {
            // The result starts false and becomes true only when both checks pass, so any
            // exception from the permission manager or the platform service is logged and reported
            // as not granted.
            bool status = false;
            try
            {
                PermissionMgr permissionMgr = new PermissionMgr();
                // Location services are queried only after the permission check succeeds, because
                // && short-circuits; isToAskPermission is passed to PermissionMgr unchanged.
                if (await permissionMgr.GetLocationPermissionStatusAsync(isToAskPermission) && DependencyService.Get<ICalculateDistance>().CheckLocationServicesEnabled())
                {
                    status = true;
                }
            }
            catch (Exception e)
            {
                // The error is logged and swallowed, so callers cannot tell a failure apart from a
                // denied permission.
                Logger.Log("Common- IsLocationPermissionGrantedAsync", e, AppLogLevel.Error, ErrorInducedIn.Permission);

            }
            return status;
        }

        /// <summary>
        /// Gets the zoom level based on map radius.
        /// </summary>
        /// <returns>The zoom level based on map radius.</returns>
        /// <param name="radius">Radius.</param>
        /// <param name="screenWidth">Screen width.</param>
        /// <param name="latitude">Latitude.</param>
        public static double GetZoomLevelBasedOnMapRadius(double radius, double screenWidth, double latitude)
        {
            const double mapScaleConstant = 77000;
            try
            {
                // The scale grows with distance from the equator, north or south alike: latitude 0
                // gives 1.25 and latitude 60 or -60 gives 1.85.
                double zoomScale = (Math.Abs(latitude) + 125.0) / 100.0;
                // The level is log base 2 of the scale constant divided by the radius per screen
                // unit. Example: radius 1000, width 400 and latitude 0 give 1000 * 1.25 / 400 =
                // 3.125, then 77000 / 3.125 = 24640, and log2(24640) is about 14.59. Double
                // arithmetic does not throw here, so a zero radius yields positive infinity rather
                // than reaching the fallback.
                double zoomLevel = Math.Log10(mapScaleConstant / (radius * zoomScale / screenWidth)) / Math.Log10(2);
                return zoomLevel;
            }
            catch (Exception e)
            {
                Logger.Log("GetZoomLevelBasedOnMapRadius Exception", e, AppLogLevel.Warning);
                // The fixed level is used only when an exception escapes the calculation.
                return 8;
            }
        }

        /// <summary>
        /// Check internet is available.
        /// </summary>
        public static void CheckInternetIsAvailable()
        {
            // Callers receive a NotConectedToAnyNetworkException instead of a result and must
            // catch it; the test itself is CheckDeviceIsConnectedToNetwork.
            if (!CheckDeviceIsConnectedToNetwork())
            {
                throw new NotConectedToAnyNetworkException();
            }
        }

        /// <summary>
        /// check Timespan is in between.
        /// </summary>
        /// <param name="time">Time span.</param>
        /// <param name="start">Start time.</param>
        /// <param name="end">End time.</param>
        /// <returns>true or false.</returns>
        public static bool IsBetween(this DateTime time, DateTime start, DateTime end)
        {
            // The range is half-open: start is inside and end is not. With start 09:00 and end
            // 17:00, 09:00 gives true and 17:00 gives false, so two adjacent ranges never both
            // claim their shared boundary.
            return time >= start && time < end;
        }

        /// <summary>
        /// Converts the time meta-data from DateTimeOffset to Local DateTime.
        /// </summary>
        /// <param name="offsetList"> The calendar availability or flyout unavailable events list</param>
        /// <returns>The  list of time converted to local time</returns>
        public static List<DateTime> ConvertOffsetToDateTimeList(List<DateTimeOffset> offsetList)
        {
            List<DateTime> localTimeList = new List<DateTime>();

            // Null or empty input returns an empty list, never null.
            if (offsetList != null && offsetList.Any())
            {
                foreach (DateTimeOffset timeOffset in offsetList)
                {
                    // LocalDateTime converts each instant into the device's time zone, so two
                    // offsets that name the same instant yield equal local values.
                    localTimeList.Add(timeOffset.LocalDateTime);
                }
            }

            return localTimeList;
        }

        /// <summary>
        /// Checks if planned shift time.
        /// Returns false if placeholder time (midnight with zero offset) from service.
        /// Sent for open, c&C orders where time is not planned for shift.
        /// </summary>
        /// <returns><c>true</c>, if shift time is planned, <c>false</c> otherwise.</returns>
        /// <param name="time">Date and Time with offset.</param>
        public static bool IsShiftTimePlanned(DateTimeOffset time)
        {
            // Only 00:00 at offset +00:00 counts as the placeholder; 00:00 at +02:00 and 08:30 at
            // +00:00 both count as planned. GetOffset produces exactly this placeholder for
            // unplanned open-order times.
            if (time.DateTime.TimeOfDay != TimeSpan.Zero || time.Offset != TimeSpan.Zero)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Check if exires with received doc expiry days.
        /// </summary>
        /// <returns>true = About to expire</returns>
        /// <param name = "expiryDate"></param>
        /// <param name = "docExpirydays"></param>
        public static bool CheckIfAboutToExpire(DateTime expiryDate, int docExpirydays)
        {
            // DateTime.MinValue and the date built from constant.year1900 with constant.int1 as
            // month and day mean "no expiry" and never flag a document.
            if (expiryDate != DateTime.MinValue && expiryDate.Date != new DateTime(constant.year1900, constant.int1, constant.int1))
            {
                // Only dates are compared. An expiry already in the past also satisfies <=, so
                // expired documents count as about to expire as well. With docExpirydays 30, an
                // expiry 30 days from today gives true and one 31 days away gives false.
                return (expiryDate.Date <= DateTime.Now.AddDays(docExpirydays).Date) ? true : false;
            }
            return false;
        }

        /// <summary>
        /// Checks if expired based on system date.
        /// </summary>
        /// <returns><c>true</c>, if expired based on system date was checked, <c>false</c> otherwise.</returns>
        /// <param name="expiryDate">Expiry date.</param>
        public static bool CheckIfExpiredBasedOnSystemDate(DateTime expiryDate)
        {
            if (expiryDate != DateTime.MinValue && expiryDate.Date != new DateTime(constant.year1900, constant.int1, constant.int1))
            {
                // The test is strictly before today, so a document expiring today is not expired
                // here, although CheckIfAboutToExpire would already flag it.
                return (expiryDate.Date < DateTime.Now.Date) ? true : false;
            }
            return false;
        }

        /// <summary>
        /// Fomats image url if needed. If image not present in resources or the imageName is empty then returns default Url based on type of image is to be displayed. 
        /// Assumption : Default Image will always be present in resources.
        /// </summary>
        /// <returns>The image url.</returns>
        /// <param name="imageName">Image name.</param>
        /// <param name="iconType">Icon type.</param>
        public static string FormDefaultUrlIfNeeded(string imageName, RoleIconType iconType)
        {
            if (!string.IsNullOrEmpty(imageName))
            {
                // Lowercasing happens before the lookup, so resource names are matched in
                // lowercase; a null or empty name skips this step.
                imageName = imageName.ToLower();
            }

            // The platform IsaveToDisk service decides whether the formatted file name exists
            // among the app's images; an empty name goes straight to the defaults without calling
            // it.
            if (string.IsNullOrEmpty(imageName) || !DependencyService.Get<IsaveToDisk>().IsImageIconPresent(GetFormattedImageUrl(imageName, iconType)))
            {
                // The fallback name depends only on iconType, and an unknown type yields an empty
                // string. Example: "Nurse" with Selected asks for "nurse_add.png" and, if that is
                // absent, returns "role_selected_default_add.png".
                switch (iconType)
                {
                    case RoleIconType.Unselected:
                        return "role_unselected_default_unfilled.png";
                    case RoleIconType.SelectedDefault:
                        return "role_selected_default.png";
                    case RoleIconType.UnselectedDefaultfilled:
                        return "role_unselected_default_unfilled.png";
                    case RoleIconType.UnselectedDefault:
                        return "role_unselected_default.png";
                    case RoleIconType.Selected:
                        return "role_selected_default_add.png";
                    case RoleIconType.UnSelected:
                        return "role_unselected_default_add.png";
                    default:
                        return string.Empty;
                }
            }
            else
            {
                // The same formatting as in the presence check is applied again, so the returned
                // name is the one that was found.
                return GetFormattedImageUrl(imageName, iconType);
            }
        }

        /// <summary>
        /// Expands the grouped based on whether it is a shift/availability based on isAvailable boolean.
        /// If it is availablity then shouldSkipBreakTime should be marked true.
        /// </summary>
        /// <returns>The result.</returns>
        /// <param name="groupedShifts">Grouped shifts.</param>
        /// <param name="isAvailable">If set to <c>true</c> is available.</param>
        public static List<ExpandedShiftModel> ExpandShifts(List<GroupedShiftModel> groupedShifts, bool isAvailable)
        {
            // Each grouped range yields one entry per local calendar day it spans; null or empty
            // input returns an empty list.
            List<ExpandedShiftModel> finalResult = new List<ExpandedShiftModel>();
            if (groupedShifts != null && groupedShifts.Count > 0)
            {
                foreach (GroupedShiftModel shift in groupedShifts)
                {
                    bool isNextDay = false;
                    // A start later in the day than the end marks an overnight range, whose end is
                    // placed on the day after each expanded entry's date.
                    if (shift.FromTime.LocalDateTime.TimeOfDay > shift.ToTime.LocalDateTime.TimeOfDay)
                    {
                        isNextDay = true;
                    }
                    // Days are walked on local dates with both ends included. Example: a range
                    // from 22:00 on day D to 06:00 on day D+3 produces entries for D, D+1, D+2 and
                    // D+3, each starting at 22:00 and ending at 06:00 of the following day.
                    for (DateTime i = shift.FromTime.LocalDateTime.Date; i <= shift.ToTime.LocalDateTime.Date; i = i.AddDays(1))
                    {
                        // An unplanned start or end (see IsShiftTimePlanned) collapses to midnight
                        // of the entry's day; the break's minute count becomes a TimeSpan, and
                        // isAvailable is copied to every entry.
                        finalResult.Add(new ExpandedShiftModel
                        {
                            Date = i,
                            FromTime = !IsShiftTimePlanned(shift.FromTime) ? i : i + shift.FromTime.LocalDateTime.TimeOfDay,
                            ToTime = !IsShiftTimePlanned(shift.ToTime) ? i : isNextDay ? i.AddDays(constant.int1) + shift.ToTime.LocalDateTime.TimeOfDay : i + shift.ToTime.LocalDateTime.TimeOfDay,
                            BreakDuration = TimeSpan.FromMinutes(shift.BreakDuration),
                            IsBreakPaid = shift.BreakPaid,
                            AvailableStatus = isAvailable,
                            IsStartPlanned = IsShiftTimePlanned(shift.FromTime),
                            IsEndPlanned = IsShiftTimePlanned(shift.ToTime),
                            ShiftId = shift.ShiftId,
                        });
                    }
                    // For a planned overnight range, the entry for the range's final date would
                    // start on that date and end past the range, so the entry added last is
                    // dropped; in the example above only D, D+1 and D+2 remain.
                    if (IsShiftTimePlanned(shift.ToTime) && isNextDay && finalResult.Count > 0)
                        finalResult.RemoveAt(finalResult.Count - 1);
                }
            }
            return finalResult;
        }
        public static bool CheckIfKitkat()
        {
            // True only on Android when the platform service reports a KitKat device; other
            // platforms never call the service because && short-circuits.
            if (Device.RuntimePlatform == constant.Android && DependencyService.Get<IsaveToDisk>().IsKitKatDevice())
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Gets the formatted image URL based on image type.
        /// </summary>
        /// <returns>The formatted image URL.</returns>
        /// <param name="imageName">Image name.</param>
        /// <param name="iconType">Icon type.</param>
        private static string GetFormattedImageUrl(string imageName, RoleIconType iconType)
        {
            // The suffix depends on iconType. Unselected adds "_unfilled", Selected and UnSelected
            // add "_add", and the three default types add nothing; every name ends in ".png", and
            // an unknown type gives an empty string.
            switch (iconType)
            {
                case RoleIconType.Unselected:
                    return string.Format("{0}_unfilled.png", imageName);
                case RoleIconType.SelectedDefault:
                    return string.Format("{0}.png", imageName);
                case RoleIconType.UnselectedDefaultfilled:
                    return string.Format("{0}.png", imageName);
                case RoleIconType.UnselectedDefault:
                    return string.Format("{0}.png", imageName);
                case RoleIconType.Selected:
                    return string.Format("{0}_add.png", imageName);
                case RoleIconType.UnSelected:
                    return string.Format("{0}_add.png", imageName);
                default:
                    return string.Empty;
            }
        }

        //Format Email Content Based on keys
        public static Dictionary<string, string> GetFormattedData(string[] jobDetails)
        {
            // Null input returns an empty dictionary.
            Dictionary<string, string> jobDetailData = new Dictionary<string, string>();
            if (jobDetails != null)
            {
                foreach (string str in jobDetails)
                {
                    // Each entry is split on every '=', but only the first two parts are used, so
                    // "a=b=c" keeps "b"; entries without '=' are skipped, and a null entry makes
                    // Split throw.
                    var emaildetails = str.Split('=');
                    if (emaildetails.Length > 1)
                    {
                        // A key that repeats after lowercasing makes Dictionary.Add throw
                        // ArgumentException, which reaches the caller.
                        string Key = emaildetails[0].ToLower();
                        if (emaildetails[1] != null)
                        {
                            // Values are URL-decoded, so "JobTitle=Senior%20Nurse" stores key
                            // "jobtitle" with value "Senior Nurse".
                            string Value = WebUtility.UrlDecode(emaildetails[1]);
                            jobDetailData.Add(Key, Value);
                        }
                    }
                }
            }

            return jobDetailData;
        }

        /// <summary>
        /// Gets the time span in hours and minutes.
        /// </summary>
        /// <returns>The formatted time span.</returns>
        /// <param name="time">Time.</param>
        public static string GetFormattedTimeSpan(TimeSpan time)
        {
            // The Hours component is used, not TotalHours, so whole days are dropped. 1 h 5 min
            // gives "01h 05m", 2 h gives "02h " with a trailing space, and 26 h also gives "02h ".
            return time.Hours.ToString("D2") + "h " + (time.Minutes > 0 ? time.Minutes.ToString("D2") + "m" : string.Empty);
        }

        /// <summary>
        /// Converts the datetime to required time format string.
        /// </summary>
        /// <returns>The time string.</returns>
        /// <param name="format">Format.</param>
        /// <param name="datetime">Datetime.</param>
        public static string GetFormattedTime(string format, DateTime datetime)
        {
            if (string.IsNullOrWhiteSpace(format))
            {
                format = "HH:mm";
            }
            // ToUpper makes the AM/PM designator upper-case, so "hh:mm tt" gives text such as
            // "09:05 PM" in an English culture.
            return datetime.ToString(format).ToUpper();
        }

        /// <summary>
        /// Converts the date string to required format .
        /// </summary>
        /// <returns>The time string.</returns>
        /// <param name="format">Format.</param>
        /// <param name="datetimestring">Datetime as string.</param>
        public static string GetFormattedTime(this string format, string datetimeString)
        {
            if (string.IsNullOrWhiteSpace(format))
            {
                format = "HH:mm";
            }
            // Convert.ToDateTime parses with the current culture and throws FormatException for
            // text it cannot read; a time-only string such as "09:05" is placed on today's date
            // before formatting.
            return Convert.ToDateTime(datetimeString).ToString(format).ToUpper();
        }

        /// <summary>
        /// Decode Base64 text Message for Chat.
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        public static string DecodeChatMessage(string message)
        {
            string messageString = string.Empty;
            try
            {
                // Null or whitespace returns the empty string without logging anything.
                if (!string.IsNullOrWhiteSpace(message))
                {
                    byte[] base64EncodedBytes = System.Convert.FromBase64String(message);
                    // The bytes are decoded as UTF-8. Invalid Base64 is logged and
                    // yields an empty string.
                    messageString = System.Text.Encoding.UTF8.GetString(base64EncodedBytes);
                }

            }
            catch (Exception ex)
            {
                messageString = string.Empty;
                Logger.Log("Chat Decode", ex, AppLogLevel.Warning, ErrorInducedIn.Service);
            }

            return messageString;
        }

        /// <summary>
        /// Gets the date in required.
        /// </summary>
        /// <returns>The formatted date.</returns>
        /// <param name="format">Format.</param>
        /// <param name="datetimeString">Datetime string.</param>
        public static string GetFormattedDateLanguage(this string format, DateTime? datetimeString = null, DateTimeOffset? DateTimeOffset = null)
        {
            string convertedDateFormat = string.Empty;

            // The static UriFactory.languageId, written by SetUriFactoryLanguageId, is mapped to a
            // culture name; unknown ids fall back to constant.en.
            switch (UriFactory.languageId)
            {
                case (int)Languages.en:
                    convertedDateFormat = constant.en;
                    break;
                case (int)Languages.de:
                    convertedDateFormat = constant.de;
                    break;
                case (int)Languages.fr:
                    convertedDateFormat = constant.fr;
                    break;
                case (int)Languages.it:
                    convertedDateFormat = constant.it;
                    break;
                default:
                    convertedDateFormat = constant.en;
                    break;
            }
            // The culture is built on every call, so the formatting always follows the current
            // language id.
            System.Globalization.CultureInfo culture = new System.Globalization.CultureInfo(convertedDateFormat);

            // A DateTime argument wins when both are given; with neither, the null-conditional
            // call returns null rather than throwing.
            if (datetimeString != null)
            {
                return datetimeString?.ToString(format, culture);
            }
            else
            {
                return DateTimeOffset?.ToString(format, culture);
            }

        }

        /// <summary>
        /// Deserializes the http response message.
        /// </summary>
        /// <returns>The http response message.</returns>
        /// <param name="httpResponse">Http response.</param>
        /// <typeparam name="T">The 1st type parameter.</typeparam>
        public static async Task<T> DeserializeContent<T>(HttpResponseMessage httpResponse)
        {
            // The body is read as a stream and passed to a JsonTextReader, so the JSON is never
            // buffered as one string first.
            using (var stream = new StreamReader(await httpResponse.Content.ReadAsStreamAsync()))
            using (var jsonReader = new JsonTextReader(stream))
            {
                JsonSerializer serializer = new JsonSerializer();
                // With Ignore, null JSON values leave the target members at whatever the newly
                // constructed object already holds.
                serializer.NullValueHandling = NullValueHandling.Ignore;
                return serializer.Deserialize<T>(jsonReader);
            }
        }

        /// <summary>
        /// Sets the URI factory language identifier.
        /// </summary>
        /// <param name="LanguageCode">Language code.</param>
        public static void SetUriFactoryLanguageId(string languageCode)
        {
            // This is the inverse of the mapping in GetFormattedDateLanguage. An unrecognised code
            // falls back to constant.en, and the result is kept in static state that later calls
            // read.
            switch (languageCode)
            {
                case (constant.en):
                    UriFactory.languageId = (int)Languages.en;
                    break;
                case (constant.de):
                    UriFactory.languageId = (int)Languages.de;
                    break;
                case (constant.fr):
                    UriFactory.languageId = (int)Languages.fr;
                    break;
                case (constant.it):
                    UriFactory.languageId = (int)Languages.it;
                    break;
                default:
                    UriFactory.languageId = (int)Languages.en;
                    break;
            }
        }


        /// <summary>
        /// Allows the alphabet space hyphen apostrophe dash.
        /// </summary>
        /// <returns><c>true</c>, if alphabet space was validated, <c>false</c> otherwise.</returns>
        /// <param name="text">Text cotaining alphabets, spaces, hyphen, apostrophe and dash.</param>
        public static bool ValidateTextField(string text)
        {
            // The pattern accepts one or more Unicode numbers, punctuation, letters or combining
            // marks, plus apostrophe, space, dot and hyphen. Symbols such as '+', '$' or emoji are
            // rejected, an empty string fails, and null makes IsMatch throw ArgumentNullException.
            Regex validCharactersExpression = new Regex("^[\\p{N}\\p{P}\\p{L}\\p{M}' \\.\\-]+$", RegexOptions.None);
            if (!validCharactersExpression.IsMatch(text))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Checks if device is connected to atleast wifi or data
        /// </summary>
        /// <returns><c>true</c>, if device is connected to network was checked, <c>false</c> otherwise.</returns>
        public static bool CheckDeviceIsConnectedToNetwork()
        {
            // Only NetworkAccess.Internet counts; ConstrainedInternet, Local, None and Unknown all
            // return false.
            if (Connectivity.NetworkAccess == NetworkAccess.Internet)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// This method returns device specific Plugin.Permissions permission.
        /// Currently used for GPS and Call
        /// </summary>
        /// <returns>The device specific permission.</returns>
        /// <param name="permissionType">Permission type.</param>
        public static Permission GetDeviceSpecificPermission(AppPermission permissionType)
        {
            // Any type other than GPS or Call returns Location. GPS maps to Location on Android
            // and to LocationWhenInUse elsewhere, and Call maps to Phone on every platform.
            Permission permission = Permission.Location;
            if (permissionType == AppPermission.GPS)
            {
                if (Device.RuntimePlatform == constant.Android)
                {
                    permission = Permission.Location;
                }
                else
                {
                    permission = Permission.LocationWhenInUse;
                }
            }

            if (permissionType == AppPermission.Call)
            {
                if (Device.RuntimePlatform == constant.Android)
                {
                    permission = Permission.Phone;
                }
                else
                {
                    permission = Permission.Phone;
                }
            }
            return permission;
        }


        public static void LogTimeTakenEndToEnd(string action, DateTime dateTime)
        {
        }

        /// <summary>
        /// Get Y coordinate of an item with respect to its relative position and its parent's position in a layout having no size request.
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public static double GetYCoordinateForElement(View item)
        {
            // Y is relative to the parent, so adding each ancestor's Y up the ParentView chain
            // gives the offset from the top-level view; translations and scroll positions are not
            // added.
            double yCoordinate = item.Y;
            VisualElement tempElement = item.ParentView;
            while (tempElement != null)
            {
                yCoordinate += tempElement.Y;
                tempElement = tempElement.ParentView;

            }
            return yCoordinate;
        }

        /// <summary>
        /// Close Enough method to compare distance values
        /// </summary>
        /// <returns><c>true</c>, if enough was closed, <c>false</c> otherwise.</returns>
        /// <param name="value1">Value1.</param>
        /// <param name="value2">Value2.</param>
        public static bool CloseEnough(this double value1, double value2)
        {
            // The tolerance is absolute and symmetric in both arguments: 2.0 and 2.0005 are close,
            // while 2.0 and 2.002 are not.
            return Math.Abs(value1 - value2) < 0.001;
        }

        /// <summary>
        /// Gets the user unique identifier based on planner and candidate.
        /// </summary>
        /// <returns>The user unique identifier.</returns>
        public static string GetUserUniqueId()
        {
            string UserId = "";
            // The app name held by Logger picks the settings key: "Candidate" reads
            // constant.candidateId, "Client" reads constant.plannerId, and any other name returns
            // an empty string.
            if (Logger.AppName == "Candidate")
            {
                UserId = Helpers.Settings.getSettings(constant.candidateId);
            }
            else if (Logger.AppName == "Client")
            {
                UserId = Helpers.Settings.getSettings(constant.plannerId);
            }

            return UserId;
        }

        /// <summary>
        /// Splits and forms required groups to dispaly in calendar view for availability or unavailability dates.
        /// </summary>
        /// <returns>The group texts.</returns>
        /// <param name="dates">Dates.</param>
        /// <param name="formatString">Format string.</param>
        public static ObservableCollection<DateGroup> GetGroupTexts(List<DateTime> dates, string formatString)
        {
            // The caller's list is sorted in place before it is copied, so the caller sees its
            // dates reordered; null input throws.
            dates.Sort();
            ObservableCollection<DateTime> sortedList = new ObservableCollection<DateTime>(dates);
            // Each DateGroup covers one run of consecutive calendar days, from StartDate to
            // EndDate.
            ObservableCollection<DateGroup> dateGroups = new ObservableCollection<DateGroup>();
            DateGroup DateGroup = new DateGroup(formatString);
            bool _isContinue = false;
            // Consecutive calendar days are merged into ranges. Example: days 1, 2, 3 and 5 of a
            // month give a range 1–3 and a single-day range 5–5. A duplicated date starts a new
            // range, because its predecessor plus one day differs from it.
            for (int i = 0; i < sortedList.Count; i++)
            {
                if (!_isContinue)
                {
                    DateGroup = new DateGroup(formatString)
                    {
                        StartDate = sortedList[i],
                        EndDate = sortedList[i],
                    };
                    _isContinue = true;
                    // Only the first index reaches this branch, because _isContinue is never
                    // reset; continue skips the comparison with a previous element that does not
                    // exist.
                    if (i == constant.int00)
                        continue;
                }
                else if (sortedList[i - 1].AddDays(1).Date == sortedList[i].Date)
                {
                    DateGroup.EndDate = sortedList[i];
                }
                else
                {
                    dateGroups.Add(DateGroup);
                    DateGroup = new DateGroup(formatString)
                    {
                        StartDate = sortedList[i],
                        EndDate = sortedList[i],
                    };
                    _isContinue = true;
                }
            }
            // _isContinue is false only for an empty list, which returns no groups.
            if (_isContinue)
            {
                dateGroups.Add(DateGroup);
            }
            return dateGroups;
        }

        /// <summary>
        /// Checks the and return date format.
        /// </summary>
        /// <returns>The and return date format.</returns>
        /// <param name="format">Format.</param>
        public static string CheckAndReturnDateFormat(string format)
        {
            // Null, empty or whitespace falls back to the fixed default date format.
            if (!string.IsNullOrWhiteSpace(format))
            {
                return format;
            }
            return "dd-MM-yy";
        }

        /// <summary>
        /// Checks the and return time format.
        /// </summary>
        /// <returns>The and return time format.</returns>
        /// <param name="format">Format.</param>
        public static string CheckAndReturnTimeFormat(string format)
        {
            // Null, empty or whitespace falls back to the fixed default 12-hour time format.
            if (!string.IsNullOrWhiteSpace(format))
            {
                return format;
            }
            return "hh:mm tt";
        }
        /// <summary>
        /// works for same no of shift count with no break, paid or unpaid and overnight
        /// </summary>
        /// <returns>The date groups with same shifts.</returns>
        /// <param name="dateshiftList">Dateshift list.</param>
        /// <param name="formatString">Format string.</param>
        public static ObservableCollection<DateGroup> GetDateGroupsWithSameShifts(List<SharedModelStaffShiftDetail> dateshiftList, string formatString, string configValue, int shiftcountVisibility = 3, string ShiftsText = "shifts")
        {
            // Both lists are sorted by date, so sortedList[i] is always the calendar date of
            // dateshiftList[i]. The caller's list keeps its order because OrderBy builds a new
            // list, while a null list throws in Select.
            List<DateTime> dateList = dateshiftList.Select(x => x.Date.Date).ToList();
            dateList.Sort();
            dateshiftList = dateshiftList.OrderBy(x => x.Date).ToList();
            ObservableCollection<DateTime> sortedList = new ObservableCollection<DateTime>(dateList);
            ObservableCollection<DateGroup> dateGroups = new ObservableCollection<DateGroup>();
            // Only one group is open at a time. Matching entries extend its EndDate, and a
            // mismatch adds it to dateGroups and opens a new one.
            DateGroup DateGroup = new DateGroup(formatString);
            bool _isContinue = false;
            for (int i = 0; i < dateshiftList.Count; i++)
            {
                if (!_isContinue)
                {
                    DateGroup = new DateGroup(formatString)
                    {
                        StartDate = sortedList[i],
                        EndDate = sortedList[i],
                    };
                    // The group is filled from entry i. When the shift count exceeds
                    // shiftcountVisibility, the text is only "N ShiftsText", such as "4 shifts"
                    // with the defaults. Otherwise each shift appends a "from - to" line to
                    // GroupTimeText, adds the same pair to ShiftText and adds an overnight flag to
                    // IsShiftOverNight. IsBreakPaid ends up holding the last shift's value, and
                    // the same fill is repeated wherever a group starts.
                    for (int index = 0; index < dateshiftList[i].Shifts.Count(); index++)
                    {
                        DateGroup.ShiftCount = dateshiftList[i].Shifts.Count();
                        DateGroup.AvailableStatus = dateshiftList[i].AvailableStatus;
                        if (dateshiftList[i].Shifts.Count() > shiftcountVisibility)
                        {
                            DateGroup.GroupTimeText = string.Format("{0} {1}", dateshiftList[i].Shifts.Count(), ShiftsText);
                        }
                        else
                        {
                            // Each time is cut to the substring from constant.int0 of length
                            // constant.int5 of its string form, then passed with configValue as
                            // the format to the string overload of GetFormattedTime, which parses
                            // it again with Convert.ToDateTime.
                            DateGroup.GroupTimeText = string.Format("{0}{1} - {2}\n", DateGroup.GroupTimeText, Common.GetFormattedTime(configValue, dateshiftList[i].Shifts[index].FromTime.ToString().Substring(constant.int0, constant.int5)),
                                                                    Common.GetFormattedTime(configValue, dateshiftList[i].Shifts[index].ToTime.ToString().Substring(constant.int0, constant.int5)));
                            DateGroup.ShiftText.Add(string.Format("{0} - {1}", Common.GetFormattedTime(configValue, dateshiftList[i].Shifts[index].FromTime.ToString().Substring(constant.int0, constant.int5)),
                                                                  Common.GetFormattedTime(configValue, dateshiftList[i].Shifts[index].ToTime.ToString().Substring(constant.int0, constant.int5))));
                            // A shift whose start is later than its end is flagged as overnight.
                            DateGroup.IsShiftOverNight.Add(dateshiftList[i].Shifts[index].FromTime > dateshiftList[i].Shifts[index].ToTime ? true : false);
                            DateGroup.IsBreakPaid = dateshiftList[i].Shifts[index].IsBreakPaid;
                        }
                    }
                    _isContinue = true;
                    // Only the first entry continues here; later entries go on to the comparison
                    // with entry i - 1.
                    if (i == constant.int00)
                        continue;
                }
                // Extending needs the same shift count, a Date exactly one day after the previous
                // Date (time of day included), and every shift pair at the same index equal in
                // start, end, break length, break paid and available status.
                if (dateshiftList[i - 1].Shifts.Count() == dateshiftList[i].Shifts.Count())
                {
                    if (dateshiftList[i - 1].Date.AddDays(1) == dateshiftList[i].Date)
                    {
                        for (int index = 0; index < dateshiftList[i].Shifts.Count(); index++)
                        {
                            if (dateshiftList[i - 1].Shifts[index].FromTime == dateshiftList[i].Shifts[index].FromTime && dateshiftList[i - 1].Shifts[index].ToTime == dateshiftList[i].Shifts[index].ToTime
                                && dateshiftList[i - 1].Shifts[index].BreakDuration == dateshiftList[i].Shifts[index].BreakDuration && dateshiftList[i - 1].Shifts[index].IsBreakPaid == dateshiftList[i].Shifts[index].IsBreakPaid
                                && dateshiftList[i - 1].Shifts[index].AvailableStatus == dateshiftList[i].Shifts[index].AvailableStatus)
                            {
                                // EndDate moves only after the last pair has matched. A mismatch
                                // at any index instead closes the group and starts a new one from
                                // entry i, and break leaves the pair loop.
                                if (index == dateshiftList[i].Shifts.Count() - 1)
                                {
                                    DateGroup.EndDate = sortedList[i];
                                }
                            }
                            else
                            {
                                dateGroups.Add(DateGroup);
                                DateGroup = new DateGroup(formatString)
                                {
                                    StartDate = sortedList[i],
                                    EndDate = sortedList[i],
                                };
                                for (int index1 = 0; index1 < dateshiftList[i].Shifts.Count(); index1++)
                                {
                                    DateGroup.ShiftCount = dateshiftList[i].Shifts.Count();
                                    DateGroup.AvailableStatus = dateshiftList[i].AvailableStatus;
                                    if (dateshiftList[i].Shifts.Count() > shiftcountVisibility)
                                    {
                                        DateGroup.GroupTimeText = string.Format("{0} {1}", dateshiftList[i].Shifts.Count(), ShiftsText);
                                    }
                                    else
                                    {
                                        DateGroup.GroupTimeText = string.Format("{0}{1} - {2}\n", DateGroup.GroupTimeText, Common.GetFormattedTime(configValue, dateshiftList[i].Shifts[index1].FromTime.ToString().Substring(constant.int0, constant.int5)),
                                                                                Common.GetFormattedTime(configValue, dateshiftList[i].Shifts[index1].ToTime.ToString().Substring(constant.int0, constant.int5)));
                                        DateGroup.ShiftText.Add(string.Format("{0} - {1}", Common.GetFormattedTime(configValue, dateshiftList[i].Shifts[index1].FromTime.ToString().Substring(constant.int0, constant.int5)),
                                                                              Common.GetFormattedTime(configValue, dateshiftList[i].Shifts[index1].ToTime.ToString().Substring(constant.int0, constant.int5))));
                                        DateGroup.IsShiftOverNight.Add(dateshiftList[i].Shifts[index1].FromTime > dateshiftList[i].Shifts[index1].ToTime ? true : false);
                                        DateGroup.IsBreakPaid = dateshiftList[i].Shifts[index1].IsBreakPaid;
                                    }
                                }
                                _isContinue = true;
                                break;
                            }
                        }
                        // Consecutive dates with equal counts never reach the generic close below,
                        // because the group was either extended or replaced above.
                        continue;
                    }
                }
                // A different shift count or a gap in dates closes the current group and starts a
                // new one from entry i. A date with no shifts still starts a group, but the fill
                // loop does not run, so its count, status and texts stay as the DateGroup
                // constructor set them.
                dateGroups.Add(DateGroup);
                DateGroup = new DateGroup(formatString)
                {
                    StartDate = sortedList[i],
                    EndDate = sortedList[i],
                };
                for (int index = 0; index < dateshiftList[i].Shifts.Count(); index++)
                {
                    DateGroup.ShiftCount = dateshiftList[i].Shifts.Count();
                    DateGroup.AvailableStatus = dateshiftList[i].AvailableStatus;
                    if (dateshiftList[i].Shifts.Count() > shiftcountVisibility)
                    {
                        DateGroup.GroupTimeText = string.Format("{0} {1}", dateshiftList[i].Shifts.Count(), ShiftsText);
                    }
                    else
                    {
                        DateGroup.GroupTimeText = string.Format("{0}{1} - {2}\n", DateGroup.GroupTimeText, Common.GetFormattedTime(configValue, dateshiftList[i].Shifts[index].FromTime.ToString().Substring(constant.int0, constant.int5)),
                                                                Common.GetFormattedTime(configValue, dateshiftList[i].Shifts[index].ToTime.ToString().Substring(constant.int0, constant.int5)));
                        DateGroup.ShiftText.Add(string.Format("{0} - {1}", Common.GetFormattedTime(configValue, dateshiftList[i].Shifts[index].FromTime.ToString().Substring(constant.int0, constant.int5)),
                                                              Common.GetFormattedTime(configValue, dateshiftList[i].Shifts[index].ToTime.ToString().Substring(constant.int0, constant.int5))));
                        DateGroup.IsShiftOverNight.Add(dateshiftList[i].Shifts[index].FromTime > dateshiftList[i].Shifts[index].ToTime ? true : false);
                        DateGroup.IsBreakPaid = dateshiftList[i].Shifts[index].IsBreakPaid;
                    }
                }
                _isContinue = true;
            }
            // The last open group is added here; an empty input never sets _isContinue and yields
            // no groups.
            if (_isContinue)
            {
                dateGroups.Add(DateGroup);
            }
            return dateGroups;
        }

        /// <summary>
        /// Gets the document value.
        /// </summary>
        /// <returns>The document value.</returns>
        /// <param name="dataDictionary">Data Dictionary.</param>
        /// <param name="key">Key.</param>
        public static string GetDocumentValue(Dictionary<string, string> dataDictionary, string key)
        {
            string keyValue = string.Empty;
            // A missing key gives an empty string, never null. The lookup is case-sensitive, so
            // keys from GetFormattedData must be requested in lowercase, and a null dictionary or
            // key throws.
            if (dataDictionary.ContainsKey(key))
            {
                keyValue = dataDictionary[key];
            }

            return keyValue;
        }

        /// <summary>
        /// remove white space and special character in phone number
        /// </summary>
        /// <param name="phoneNumber"></param>
        /// <returns></returns>
        public static string RemoveWhiteSpace(string phoneNumber)
        {
            // Only characters that char.IsWhiteSpace reports are removed, including tabs and
            // non-breaking spaces; brackets and dashes stay. "12 34\t56" becomes "123456", and
            // null is returned as null.
            if (phoneNumber != null)
                phoneNumber = new string(phoneNumber.ToCharArray().Where(c => !char.IsWhiteSpace(c)).ToArray());

            return phoneNumber;
        }

        /// <summary>
        /// Groups all similar shifts.
        /// </summary>
        /// <param name="shifts">Shifts.</param>
        public static List<GroupedShiftModel> GroupShifts(List<ShiftModelForBO> shifts, bool isOpenOrder = false, string jobOrderType = constant.NormalOrder, string timezoneId = null)
        {
            List<GroupedShiftModel> groupedWorkLocations = new List<GroupedShiftModel>();
            // This holds the group currently being built. It is null between runs, and each run is
            // added to the result when it closes.
            GroupedShiftModel groupedWorkLocation = null;
            // Shifts are bucketed by identical start, end and break settings, regardless of their
            // dates.
            List<List<ShiftModelForBO>> availableSimilarShiftsList = GetGroupOfSimilarShifts(shifts);

            for (int business = 0; business < availableSimilarShiftsList.Count; business++)
            {
                // Sort based on Date
                var sortedList = availableSimilarShiftsList[business].OrderBy(t => t.Date).ToList();

                // Every shift in a bucket shares its times and break settings, so the earliest one
                // stands for the whole bucket. Each bucket has at least one member, so First
                // cannot throw.
                ShiftModelForBO earliestShift = sortedList.First();
                // There is one entry per calendar day from the bucket's first to last date, true
                // where a shift falls on that day.
                Dictionary<DateTime, bool> recordsForCheckedDatesInGroup = FillDatesForRange(sortedList.First().Date, sortedList.Last().Date, sortedList);
                // Each run of true days becomes one group. Example: 09:00–17:00 shifts on Monday,
                // Tuesday and Thursday give flags true, true, false, true. This yields a group
                // from Monday 09:00 to Tuesday 17:00, which closes at Wednesday, and a second
                // group on Thursday.
                for (int i = 0; i < recordsForCheckedDatesInGroup.Count; i++)
                {
                    if (groupedWorkLocation == null)
                    {
                        if (recordsForCheckedDatesInGroup.ElementAt(i).Value == true)
                        {
                            groupedWorkLocation = CreateNewGroup(recordsForCheckedDatesInGroup.ElementAt(i).Key.Date, earliestShift.FromTime, earliestShift.ToTime, earliestShift.IsBreakPaid, earliestShift.BreakDuration, earliestShift.IsOvernightShift, isOpenOrder, jobOrderType, timezoneId);
                        }
                    }
                    else
                    {
                        if (recordsForCheckedDatesInGroup.ElementAt(i).Value == true)
                        {
                            // Each further day in the run pushes the group's end forward by one
                            // day, while the start stays on the run's first day.
                            groupedWorkLocation.ToTime = groupedWorkLocation.ToTime.AddDays(1);
                        }
                        else
                        {
                            groupedWorkLocations.Add(groupedWorkLocation);
                            // A gap day closes the run; the next true day opens a fresh group.
                            groupedWorkLocation = null;
                        }
                    }
                }
                // A run that reaches the bucket's last day is still open here. Resetting to null
                // keeps a group from spanning two buckets.
                if (groupedWorkLocation != null)
                {
                    groupedWorkLocations.Add(groupedWorkLocation);
                    groupedWorkLocation = null;
                }
            }
            return groupedWorkLocations;
        }

        /// <summary>
        /// Gets the group of similar shifts.
        /// </summary>
        /// <returns>The group of similar shifts.</returns>
        /// <param name="shifts">Shifts.</param>
        static List<List<ShiftModelForBO>> GetGroupOfSimilarShifts(List<ShiftModelForBO> shifts)
        {
            List<List<ShiftModelForBO>> availableSimilarShiftsList = new List<List<ShiftModelForBO>>();

            if (shifts != null && shifts.Count > 0)
            {
                // Bucketing is first-fit. Each shift joins the first bucket whose first member
                // matches it under CheckIfBothShiftsAreSame, or else opens a new bucket, and input
                // order is kept inside each bucket. Null or empty input returns an empty list.
                foreach (var shift in shifts)
                {
                    if (availableSimilarShiftsList.Count == 0)
                    {
                        availableSimilarShiftsList.Add(new List<ShiftModelForBO>());
                        availableSimilarShiftsList[0].Add(shift);
                    }
                    else
                    {
                        bool wasFound = false;
                        for (int index = 0; index < availableSimilarShiftsList.Count; index++)
                        {
                            if (CheckIfBothShiftsAreSame(shift, availableSimilarShiftsList[index].First()))
                            {
                                availableSimilarShiftsList[index].Add(shift);
                                wasFound = true;
                                break;
                            }
                        }
                        if (!wasFound)
                        {
                            availableSimilarShiftsList.Add(new List<ShiftModelForBO>() { shift });
                        }
                    }
                }
            }
            return availableSimilarShiftsList;
        }

        /// <summary>
        /// Creates the new group.
        /// </summary>
        /// <returns>The new group.</returns>
        /// <param name="fromDate">From date.</param>
        /// <param name="fromTime">From time.</param>
        /// <param name="toTime">To time.</param>
        /// <param name="isBreakPaid">If set to <c>true</c> is break paid.</param>
        /// <param name="breakDuration">Break duration.</param>
        /// <param name="isOverNightShift">If set to <c>true</c> is over night shift.</param>
        /// <param name="isOpenOrder">If set to <c>true</c> is open order.</param>
        /// <param name="joborderType">Joborder type.</param>
        /// <param name="inclusionBit">Inclusion bit.</param>
        private static GroupedShiftModel CreateNewGroup(DateTime fromDate, TimeSpan fromTime, TimeSpan toTime, bool isBreakPaid, TimeSpan breakDuration, bool isOverNightShift, bool isOpenOrder, string joborderType, string timezoneId = null, int inclusionBit = constant.int0)
        {
            // TimeSpan.MinValue marks an unset time. It is replaced by midnight and reported to
            // GetOffset as unplanned, which for open orders gives the zero-offset placeholder. The
            // end moves to the next day only for a NormalOrder whose set end is earlier than its
            // start, so 22:00 to 06:00 on day D ends at 06:00 on D+1; other order types keep the
            // end on D. The break is stored as whole minutes, and any seconds are truncated.
            GroupedShiftModel newGroup = new GroupedShiftModel
            {
                FromTime = GetOffset(fromDate.Add(fromTime == TimeSpan.MinValue ? TimeSpan.Zero : fromTime), fromTime != TimeSpan.MinValue, isOpenOrder, timezoneId),
                ToTime = GetOffset((fromTime > toTime && toTime != TimeSpan.MinValue && joborderType == constant.NormalOrder) ? fromDate.Add(toTime).AddDays(1) : fromDate.Add(toTime == TimeSpan.MinValue ? TimeSpan.Zero : toTime), toTime != TimeSpan.MinValue, isOpenOrder, timezoneId),
                BreakPaid = isBreakPaid,
                BreakDuration = (int)breakDuration.TotalMinutes,
                IsOvernightShift = isOverNightShift
            };
            return newGroup;
        }

        /// <summary>
        /// Get the Timezone abbreviation
        /// </summary>
        /// <param name="time"></param>
        /// <returns></returns>
        public static string GetTimeZoneName(DateTimeOffset time, string timeZone)
        {
            if (string.IsNullOrWhiteSpace(timeZone))
            {
                // A blank zone id falls back to the device's own zone.
                timeZone = TimeZoneInfo.Local.Id;
            }
            // An id the platform does not know makes FindSystemTimeZoneById throw
            // TimeZoneNotFoundException.
            TimeZoneInfo timeZoneInfo = TimeZoneInfo.FindSystemTimeZoneById(timeZone);
            // whether time zone is in effect for this particular date or not. (DayLight Savings)
            if (!timeZoneInfo.IsDaylightSavingTime(time))
                return timeZoneInfo.StandardName;
            else
                return timeZoneInfo.DaylightName;
        }

        /// <summary>
        /// Gets the offset.
        /// </summary>
        /// <returns>The offset.</returns>
        /// <param name="time">Time.</param>
        /// <param name="isShiftPlanned">If set to <c>true</c> is shift planned.</param>
        /// <param name="isOpenOrder">If set to <c>true</c> is open order.</param>
        public static DateTimeOffset GetOffset(DateTime time, bool isShiftPlanned, bool isOpenOrder, string timezoneId)
        {
            TimeSpan offset;
            // The offset is looked up for this wall-clock time, so it follows daylight saving for
            // that date in the named zone or in the device zone.
            if (!string.IsNullOrWhiteSpace(timezoneId))
            {
                time = DateTime.SpecifyKind(time, System.DateTimeKind.Unspecified); // Simple DateTime to DateTimeOffset conversion needs really correct time zone info.
                offset = TimeZoneInfo.FindSystemTimeZoneById(timezoneId).GetUtcOffset(time);
            }
            else
            {
                // In this branch time keeps its Kind. The DateTimeOffset constructor throws
                // ArgumentException when a Utc time gets a non-zero offset or a Local time gets an
                // offset other than the device's.
                offset = TimeZoneInfo.Local.GetUtcOffset(time);
            }
            // For open orders, an unplanned time at midnight is returned with offset zero, the
            // placeholder that IsShiftTimePlanned reads as unplanned. Any other time, and every
            // normal-order time, keeps the zone's offset.
            if (isOpenOrder)
            {
                if (isShiftPlanned || time.TimeOfDay != TimeSpan.Zero)
                {
                    return new DateTimeOffset(time, offset);
                }
                else
                {
                    return new DateTimeOffset(time, TimeSpan.Zero);
                }
            }
            else
            {
                return new DateTimeOffset(time, offset);
            }

        }

        /// <summary>
        /// Converts time to timezone time.
        /// </summary>
        /// <returns>The time to timezone time.</returns>
        /// <param name="time">Time.</param>
        /// <param name="timezoneId">Timezone identifier.</param>
        public static DateTime ConvertTimeToTimezoneTime(DateTime time, string timezoneId)
        {
            // TimeZoneInfo.ConvertTime treats an Unspecified time as device-local. With a blank
            // id, local and unspecified times therefore come back unchanged and Utc times are
            // converted to local.
            return String.IsNullOrWhiteSpace(timezoneId) ? TimeZoneInfo.ConvertTime(time, TimeZoneInfo.Local) : TimeZoneInfo.ConvertTime(time, TimeZoneInfo.FindSystemTimeZoneById(timezoneId));
        }

        /// <summary>
        /// Fills the dates for range.
        /// </summary>
        /// <returns>The dates for range.</returns>
        /// <param name="firstDate">First date.</param>
        /// <param name="lastDate">Last date.</param>
        /// <param name="sortedList">Sorted list.</param>
        static Dictionary<DateTime, bool> FillDatesForRange(DateTime firstDate, DateTime lastDate, List<ShiftModelForBO> sortedList)
        {
            Dictionary<DateTime, bool> recordsForCheckedDates = new Dictionary<DateTime, bool>();
            // The loop steps from firstDate by constant.int1 days up to lastDate inclusive, so
            // keys keep firstDate's time of day; CreateNewGroup later uses only .Key.Date.
            for (DateTime date = firstDate; date <= lastDate; date = date.AddDays(constant.int1))
            {
                // Any shift on the same calendar day marks the day true; each check scans the
                // whole list.
                if (sortedList.Any(t => t.Date.Date == date.Date))
                {
                    recordsForCheckedDates.Add(date, true);
                }
                else
                {
                    recordsForCheckedDates.Add(date, false);
                }
            }
            return recordsForCheckedDates;
        }

        /// <summary>
        /// Checks if both shifts are same/identical.
        /// </summary>
        /// <returns><c>true</c>, if both shifts are same was checked, <c>false</c> otherwise.</returns>
        /// <param name="toCheck">To check.</param>
        /// <param name="checkedAgainst">Checked against.</param>
        private static bool CheckIfBothShiftsAreSame(ShiftModelForBO toCheck, ShiftModelForBO checkedAgainst)
        {
            // Neither the date nor the overnight flag is compared, so the same shift on different
            // days lands in one bucket.
            if (toCheck.FromTime == checkedAgainst.FromTime && toCheck.ToTime == checkedAgainst.ToTime
                        && toCheck.BreakDuration == checkedAgainst.BreakDuration && toCheck.IsBreakPaid == checkedAgainst.IsBreakPaid)
            {
                return true;
            }

            return false;
        }

        public static int ValidateSSN(string ssnNumber)
        {
            // The format is three digits, a dash, two digits, a dash and four digits. The first
            // group may not be 000 or 666 or start with 9, the middle may not be 00 and the last
            // may not be 0000, so "123-45-6789" passes and "912-45-6789" fails.
            Regex regex = new Regex("^(?!(000|666|9))\\d{3}-(?!00)\\d{2}-(?!0000)\\d{4}$", RegexOptions.None);
            // The codes are -constant.int4 for empty, -constant.int99 for a bad format and
            // constant.int4 for valid.
            if (string.IsNullOrEmpty(ssnNumber))
            {
                return -constant.int4;
            }
            else if (!regex.IsMatch(ssnNumber))
            {
                return -constant.int99;
            }
            else if (ssnNumber.Replace(" ", "").Length == constant.int0)
            {
                return -constant.int99;
            }
            return constant.int4;
        }

        public static int ValidateMaskedSSN(string sSN)
        {
            // Only the end is anchored, so any text before "XXX-XX-" still matches, provided the
            // last four digits are not all zero. The codes match ValidateSSN.
            Regex regex = new Regex("XXX-XX-(?!0000)\\d{4}$", RegexOptions.None);
            if (string.IsNullOrEmpty(sSN))
            {
                return -constant.int4;
            }
            else if (!regex.IsMatch(sSN))
            {
                return -constant.int99;
            }
            else if (sSN.Replace(" ", "").Length == constant.int0)
            {
                return -constant.int99;
            }
            return constant.int4;
        }

        public static int ValidateDob(DateTime dateOfBirth)
        {
            // DateTime.MinValue counts as not entered and gives -constant.int7. A date at or after
            // the current moment, time included, gives -constant.int99, and any earlier date gives
            // constant.int7.
            if (string.IsNullOrEmpty(dateOfBirth.ToString()))
            {
                return -constant.int7;
            }
            else if (dateOfBirth.Equals(DateTime.MinValue))
            {
                return -constant.int7;
            }
            else if (dateOfBirth >= DateTime.Now)
            {
                return -constant.int99;
            }
            return constant.int7;
        }

        public static int ValidateLastName(string lastName)
        {
            // The name must be words of ASCII letters joined by single spaces, hyphens or
            // apostrophes. "O'Neil" and "Anne-Marie" pass, while accented letters, digits, double
            // spaces and leading or trailing separators fail. Empty gives -constant.int3, a
            // mismatch -constant.int99, and a valid name constant.int3.
            Regex regex = new Regex("^[a-zA-Z]+([\\s\\-'][a-zA-Z]+)*$", RegexOptions.None);
            if (string.IsNullOrEmpty(lastName))
            {
                return -constant.int3;
            }
            else if (!regex.IsMatch(lastName))
            {
                return -constant.int99;
            }
            else if (lastName.Replace(" ", "").Length == constant.int0)
            {
                return -constant.int99;
            }
            return constant.int3;
        }

        public static int ValidateFirstName(string firstName)
        {
            // The pattern is the same as in ValidateLastName, with codes built on constant.int1.
            Regex regex = new Regex("^[a-zA-Z]+([\\s\\-'][a-zA-Z]+)*$", RegexOptions.None);

            if (string.IsNullOrEmpty(firstName))
            {
                return -constant.int1;
            }
            else if (!regex.IsMatch(firstName))
            {
                return -constant.int99;
            }
            else if (firstName.Replace(" ", "").Length == constant.int0)
            {
                return -constant.int99;
            }
            return constant.int1;
        }

        public static int ValidateESignature(string eSignature)
        {
            // The pattern is the same as for the names, with an added limit of constant.int120
            // characters. Anything that throws is logged and leaves the starting -constant.int99.
            Regex regex = new Regex("^[a-zA-Z]+([\\s\\-'][a-zA-Z]+)*$", RegexOptions.None);
            int eSignatureResult = -constant.int99;
            try
            {

                if (string.IsNullOrEmpty(eSignature))
                {
                    eSignatureResult = -constant.int1;
                }
                else if (!regex.IsMatch(eSignature))
                {
                    eSignatureResult = -constant.int99;
                }
                else if (eSignature.Replace(" ", "").Length == constant.int0)
                {
                    eSignatureResult = -constant.int99;
                }
                else if (eSignature.Length > constant.int120)
                {
                    eSignatureResult = -constant.int99;
                }
                else
                {
                    eSignatureResult = constant.int1;
                }

            }
            catch (Exception excp)
            {
                Logger.Log("ConsentForm_ValidateSignature", excp, AppLogLevel.Warning);

            }

            return eSignatureResult;
        }

        public static void SetupValidSSN(ref string input, ref string output)
        {
            try
            {
                // On entry input is the current text and output the previous one; on exit both
                // hold the formatted text. A dash is appended when the text grows to 3 or 6
                // characters, and a character typed straight past those points is split off, so
                // previous "123" and current "1234" give "123-4". Deleting back to 3 or 6
                // characters leaves output longer than input, so the dash is not added again.
                if (!string.IsNullOrEmpty(input) && !string.IsNullOrEmpty(output) && input.Length == 3 && output.Length < input.Length)
                {
                    input = input + constant.dash;
                }
                else if (!string.IsNullOrEmpty(input) && !string.IsNullOrEmpty(output) && input.Length == 4 && output.Length == 3)
                {
                    input = input.Substring(0, 3) + constant.dash + input.Substring(3, 1);
                }
                else if (!string.IsNullOrEmpty(input) && !string.IsNullOrEmpty(output) && input.Length == 6 && output.Length < input.Length)
                {
                    input = input + constant.dash;
                }
                else if (!string.IsNullOrEmpty(input) && !string.IsNullOrEmpty(output) && input.Length == 7 && output.Length == 6)
                {
                    input = input.Substring(0, 6) + constant.dash + input.Substring(6, 1);
                }

                // The result is cut to constant.int11 characters; a null or empty input is copied
                // through as it is.
                if (!string.IsNullOrEmpty(input) && input.Length > constant.int11)
                {
                    output = input.Substring(0, constant.int11);
                }
                else
                {
                    output = input;
                }
            }
            catch (Exception excp)
            {
                Logger.Log("Common - SetupValidSSN", excp, AppLogLevel.Warning, ErrorInducedIn.DependentLibrary);
            }

        }

        public static string USPhoneNumberFormat(string input, string oldInput)
        {
            string output = string.Empty;
            oldInput = (oldInput ?? string.Empty);

            try
            {
                if (oldInput.Length > input.Length) // backspace key is pressed
                    return input;

                // As the text grows, constant.LeftRoundBracket is put in front of the first
                // character, constant.RightRoundBracketwithspace is appended at length
                // constant.int4 and constant.dash at constant.int9; other lengths pass through. A
                // null input throws on Length, which is logged and returns an empty string.
                if (!string.IsNullOrEmpty(input) && input.Length == constant.int1)
                {
                    output = constant.LeftRoundBracket + input;
                }
                else if (!string.IsNullOrEmpty(input) && input.Length == constant.int4)
                {
                    output = input + constant.RightRoundBracketwithspace;
                }
                else if (!string.IsNullOrEmpty(input) && input.Length == constant.int9)
                {
                    output = input + constant.dash;
                }
                else
                {
                    output = input;
                }
            }
            catch (Exception excp)
            {
                Logger.Log("Common - USPhoneNumberFormat", excp, AppLogLevel.Warning, ErrorInducedIn.DependentLibrary);
            }
            return output;
        }

        public static string CleanPhoneNumberFormat(string input)
        {
            if (string.IsNullOrEmpty(input))
                return string.Empty;

            // This removes the bracket, space and dash constants, so digits typed through
            // USPhoneNumberFormat come back as plain text.
            input = input.Replace(constant.LeftRoundBracket, string.Empty);
            input = input.Replace(constant.RightRoundBracket, string.Empty);
            input = input.Replace(constant.space, string.Empty);
            input = input.Replace(constant.dash, string.Empty);
            return input;
        }

        public static string GetTitleCaseString(string input)
        {
            if (!string.IsNullOrEmpty(input))
            {
                // Lowercasing first matters because ToTitleCase leaves words written fully in
                // capitals unchanged; "MAIN STREET" becomes "Main Street". The casing rules come
                // from the current thread's culture.
                input = System.Threading.Thread.CurrentThread.CurrentCulture.TextInfo.ToTitleCase(input.ToLower());
                return input;
            }
            else
            {
                return string.Empty;
            }
        }
        public static DateTime GetDefaultDateTime() // use year(1990)
        {
            // Convert.ToDateTime parses with the current culture. Day and month are equal here, so
            // day-first and month-first cultures read the same date.
            return Convert.ToDateTime("01/01/1990");
        }

        public static DateTime GetFirstDayOfMonth(DateTime date)
        {
            return new DateTime(date.Year, date.Month, constant.int1);
        }

        public static DateTime GetLastDayOfMonth(DateTime date) // returns the first day of the next month
        {
            // Together with GetFirstDayOfMonth this gives a half-open month for IsBetween:
            // IsBetween(t, GetFirstDayOfMonth(d), GetLastDayOfMonth(d)) holds exactly for times in
            // d's month.
            return new DateTime(date.Year, date.Month, constant.int1).AddMonths(constant.int1);
        }

        public static Xamarin.Forms.HtmlWebViewSource GetFormContent(string fileName, Assembly pageType) // handle exception at view level
        {
            // pageType.Assembly.GetManifestResourceStream for view only but this is for lib so need assembly type 
            Stream stream = (pageType).GetManifestResourceStream(fileName);

            // fileName must be the full manifest resource name inside the given assembly; a
            // missing resource throws InvalidOperationException.
            if (stream == null)
            {
                throw new InvalidOperationException(string.Format("Cannot create stream from specified URL: {0}", fileName));
            }

            // The resource is decoded as ISO-8859-1, so each byte maps to one character; UTF-8
            // multi-byte text would appear as several characters.
            var FormContent = new StreamReader(stream, Encoding.GetEncoding("iso-8859-1")).ReadToEnd();

            return new HtmlWebViewSource() { Html = FormContent };
        }

        public static bool Validatei9FormInput(string input, string regexPettern, int minLength, int maxLength)
        {
            bool validationResult = false;
            // Null input fails. The pattern may match anywhere in the text unless it carries its
            // own anchors, the length bounds are inclusive, and an invalid pattern throws
            // ArgumentException.
            if (input != null && new Regex(regexPettern).IsMatch(input))
            {
                if (input.Length >= minLength && input.Length <= maxLength)
                {
                    validationResult = true;
                }
            }
            return validationResult;
        }

        public static string SetupValidUserInput(string input, int inputMaxLength)
        {
            string output = string.Empty;

            try
            {
                // Text longer than inputMaxLength is cut and null passes through. A negative limit
                // makes Substring throw, which is logged and returns an empty string.
                if (!string.IsNullOrEmpty(input) && input.Length > inputMaxLength) // return only max length text
                {
                    output = input.Substring(0, inputMaxLength);
                }
                else
                {
                    output = input;
                }
            }
            catch (Exception excp)
            {
                Logger.Log("SetupValidUserInput", excp, AppLogLevel.Warning, ErrorInducedIn.ThirdParty);
            }

            return output;
        }

        public static DateTime GetNextWeekday(DateTime start, DayOfWeek day)
        {
            // Adding 7 keeps the difference non-negative before the modulo, so the result never
            // falls before start. From a Wednesday to a Monday the sum is 1 - 3 + 7 = 5.
            int daysToAdd = ((int)day - (int)start.DayOfWeek + 7) % constant.int7;
            return start.AddDays(daysToAdd);
        }

        public static bool ValidateFileFormate(string fileExtenstion)
        {
            bool result = false;
            if (!string.IsNullOrEmpty(fileExtenstion))
            {
                // The extension must include its leading dot and is compared ignoring case, so
                // ".PDF" passes and "pdf" does not; null or empty fails.
                if (string.Equals(fileExtenstion, ".jpeg", StringComparison.OrdinalIgnoreCase)
                    || string.Equals(fileExtenstion, ".bmp", StringComparison.OrdinalIgnoreCase)
                    || string.Equals(fileExtenstion, ".gif", StringComparison.OrdinalIgnoreCase)
                    || string.Equals(fileExtenstion, ".jpg", StringComparison.OrdinalIgnoreCase)
                    || string.Equals(fileExtenstion, ".png", StringComparison.OrdinalIgnoreCase)
                    || string.Equals(fileExtenstion, ".jpe", StringComparison.OrdinalIgnoreCase)
                    || string.Equals(fileExtenstion, ".tiff", StringComparison.OrdinalIgnoreCase)
                    || string.Equals(fileExtenstion, ".doc", StringComparison.OrdinalIgnoreCase)
                    || string.Equals(fileExtenstion, ".pdf", StringComparison.OrdinalIgnoreCase)
                    || string.Equals(fileExtenstion, ".tif", StringComparison.OrdinalIgnoreCase)
                    || string.Equals(fileExtenstion, ".xls", StringComparison.OrdinalIgnoreCase)
                    || string.Equals(fileExtenstion, ".csv", StringComparison.OrdinalIgnoreCase)
                    || string.Equals(fileExtenstion, ".xlsx", StringComparison.OrdinalIgnoreCase)
                    || string.Equals(fileExtenstion, ".docx", StringComparison.OrdinalIgnoreCase))
                {
                    result = true;
                }
            }
            return result;
        }

        public static int Validatei9Name(string name)
        {
            // The pattern and codes are the same as in ValidateFirstName.
            Regex regex = new Regex("^[a-zA-Z]+([\\s\\-'][a-zA-Z]+)*$", RegexOptions.None);

            if (string.IsNullOrEmpty(name))
            {
                return -constant.int1;
            }
            else if (!regex.IsMatch(name))
            {
                return -constant.int99;
            }
            return constant.int1;
        }

        /// <summary>
        /// The method is deep copy using serialization for the property of difference type reference
        /// </summary>
        /// <returns>The object serializable.</returns>
        /// <param name="obj">Object.</param>
        /// <typeparam name="T">The 1st type parameter.</typeparam>
        public static T CloneObjectSerializable<T>(this T obj) where T : class
        {
            // This is a JSON round trip. Only members that Json.NET serializes are copied, null
            // returns null, and object graphs with reference loops throw
            // JsonSerializationException under default settings.
            string serialized = JsonConvert.SerializeObject(obj);
            return JsonConvert.DeserializeObject<T>(serialized);
        }

        public static string ConvertDecimalToString(decimal input, string decimalFractionPoint)
        {
            // decimalFractionPoint is a .NET numeric format string; "0.00" turns 2.5m into "2.50"
            // using the current culture's decimal separator.
            return input.ToString(decimalFractionPoint);
        }

        /// <summary>
        /// To get decimal value formatted with trailing zeros
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string GetDecimalValueWithTrailingZeros(double value)
        {
            // A non-zero remainder is shown rounded to two places with both decimals, so 2.5
            // prints as "2.50"; otherwise plain ToString is used. Math.Round rounds midpoints to
            // the even neighbour.
            if (Math.Abs(value % constant.int1) >= double.Epsilon)
            {
                return string.Format("{0:0.00}", Math.Round(value, 2));
            }
            return value.ToString();
        }
    }
}
