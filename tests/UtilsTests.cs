/*
 * Checks the landline and mobile validators on well-formed, spaced, wrong-prefix, null and empty
 * input. Also checks that the report date string parses and lies within a minute of UTC now.
 */
using System;
using System.Globalization;
using MauiBlazorReportApp.Classes;
using Xunit;

namespace MauiBlazorReportApp.Tests;

public class UtilsTests
{
    [Fact]
    public void PhoneChecks()
    {
        Assert.True(Utils.IsValidLandline("+3611234567"));
        Assert.True(Utils.IsValidMobile("+36301234567"));
        Assert.False(Utils.IsValidLandline("+361 123 4567"));
        Assert.False(Utils.IsValidMobile("+36401234567"));
        Assert.False(Utils.IsValidLandline(null));
        Assert.False(Utils.IsValidMobile(""));
    }

    [Fact]
    public void ReportDateIsUtcNow()
    {
        var date = DateTime.ParseExact(Utils.GetBejelentesDatumUtcString(), "yyyy-MM-ddTHH:mm:ssZ",
            CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal);
        // The one-minute window covers the time between making the string and reading UtcNow. It
        // also covers the fraction of a second that the format drops.
        Assert.True(Math.Abs((DateTime.UtcNow - date).TotalMinutes) < 1);
    }
}
