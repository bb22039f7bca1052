/*
 * Checks the phone number from the first argument, builds a report stamped with the current UTC
 * date string, posts it to a local sendData.php and prints the result.
 */
#:project ../src/MauiBlazorReportApp.csproj
using System;
using MauiBlazorReportApp.Api;
using MauiBlazorReportApp.Classes;
using MauiBlazorReportApp.Reportmodel;

var phone = args[0];
if (!Utils.IsValidLandline(phone) && !Utils.IsValidMobile(phone))
{
    Console.WriteLine("Not a valid phone number; nothing sent.");
    return;
}
var report = new ReportModel { Telefonszam = phone, BejelentesDatum = Utils.GetBejelentesDatumUtcString() };
var api = new ApiService { Url = "http://127.0.0.1:5080/_api/sendData.php" };
// The second argument becomes the bearer token, sent as the "Bearer" Authorization header.
var result = await api.SendReportAsync(report, args[1]);
Console.WriteLine($"IsSuccess: {result.IsSuccess}, Message: {result.Message}");
