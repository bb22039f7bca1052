using System;
using System.Text.RegularExpressions;

namespace MauiBlazorReportApp.Classes;

/// <summary>
/// Static phone-format and timestamp helpers; callers need no instance.
/// </summary>
public class Utils
{
    /// <summary>
    /// Fix vezetékes szám ellenőrzése
    /// </summary>
    public static bool IsValidLandline(string phone)
    {
        // Null becomes empty and fails; accepts +361 plus 7 or 8 digits, no spaces.
        return Regex.IsMatch(phone ?? "", @"^\+361\d{7,8}$");
    }

    /// <summary>
    /// Mobil szám ellenőrzése
    /// </summary>
    public static bool IsValidMobile(string phone)
    {
        // Allowed prefixes are 20, 30, 31, 50, 70, then exactly seven digits.
        return Regex.IsMatch(phone ?? "", @"^\+36(20|30|31|50|70)\d{7}$");
    } 

    /// <summary>
    /// Aktuális dátum UTC formátumban
    /// </summary>
    public static string GetBejelentesDatumUtcString()
    {
        // Kiolvassa a lokális időt, átkonvertálja UTC-re
        return TimeZoneInfo
            .ConvertTimeToUtc(DateTime.Now)
            .ToString("yyyy-MM-ddTHH:mm:ssZ");
    }
    
}
