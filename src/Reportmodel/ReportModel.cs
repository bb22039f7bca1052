/*
 * Carries the phone number and UTC date string posted as a report.
 */
namespace MauiBlazorReportApp.Reportmodel;

public class ReportModel
{
    public string BejelentesDatum { get; set; }
    public string Telefonszam { get; set; }
}
