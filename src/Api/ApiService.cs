/*
 * Serializes a report to JSON, posts it with a bearer token to the address in Url, and wraps the
 * outcome in an HttpResult. Callers get a result rather than an exception: a reply carries its
 * success flag and body, and a thrown error becomes a failed result holding the exception message.
 */
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using Newtonsoft.Json;
using System.Text;
using System.Threading.Tasks;
using MauiBlazorReportApp.Reportmodel;

namespace MauiBlazorReportApp.Api;

public class HttpResult
{
    public bool IsSuccess { get; set; }
    public string Message { get; set; }
}

public class ApiService
{
    private readonly HttpClient _client = new();

    public string Url { get; set; } = "https://crm.example/_api/sendData.php";

    public async Task<HttpResult> SendReportAsync(ReportModel report, string bearerToken)
    {
        var json = JsonConvert.SerializeObject(report);
        var content = new StringContent(json, Encoding.UTF8, "application/json");
        
        var result = new HttpResult();
        
        // Bearer token beállítása
        _client.DefaultRequestHeaders.Authorization =
            new AuthenticationHeaderValue("Bearer", bearerToken);

        try
        {
            var response = await _client.PostAsync(Url, content);
            Console.WriteLine($"API result: {response.StatusCode}");
            // Only status codes 200–299 count as success, but the body is read either way, so
            // error replies keep their text.
            result.IsSuccess = response.IsSuccessStatusCode;
            result.Message = await response.Content.ReadAsStringAsync();
            return result;
        }
        catch (Exception ex)
        {
            Console.WriteLine("API error: " + ex.Message);
            result.IsSuccess = false;
            result.Message = ex.Message;
            return result;
        }
    }
    
}
