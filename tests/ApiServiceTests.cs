/*
 * Runs SendReportAsync against a local HttpListener. For replies 200 and 500, it checks the bearer
 * header, the JSON body, the success flag and the echoed message. After the listener stops, it
 * checks that a send which cannot connect reports failure with a message.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using MauiBlazorReportApp.Api;
using MauiBlazorReportApp.Reportmodel;
using Newtonsoft.Json;
using Xunit;

namespace MauiBlazorReportApp.Tests;

public class ApiServiceTests
{
    [Fact]
    public async Task SendReportAsyncReturnsReplyOrError()
    {
        // Binding port 0 lets the system choose a free port. Stopping the TcpListener at once
        // frees that port for HttpListener, if nothing else takes it in between.
        var tcp = new TcpListener(IPAddress.Loopback, 0);
        tcp.Start();
        var url = $"http://127.0.0.1:{((IPEndPoint)tcp.LocalEndpoint).Port}/_api/";
        tcp.Stop();
        var listener = new HttpListener();
        listener.Prefixes.Add(url);
        listener.Start();
        var api = new ApiService { Url = url + "sendData.php" };
        var report = new ReportModel { Telefonszam = "+36301234567" };
        foreach (var status in new[] { 200, 500 })
        {
            // The send is started but not awaited, so the listener can take the request. Awaiting
            // it first would leave the request unanswered.
            var sending = api.SendReportAsync(report, "secret");
            // WaitAsync fails the test if no request arrives within 9 seconds.
            var context = await listener.GetContextAsync().WaitAsync(TimeSpan.FromSeconds(9));
            Assert.Equal("Bearer secret", context.Request.Headers["Authorization"]);
            Assert.Equal(JsonConvert.SerializeObject(report), new StreamReader(context.Request.InputStream).ReadToEnd());
            context.Response.StatusCode = status;
            context.Response.OutputStream.Write(Encoding.UTF8.GetBytes($"{status}"));
            context.Response.Close();
            var result = await sending;
            Assert.Equal(status == 200, result.IsSuccess);
            Assert.Equal($"{status}", result.Message);
        }
        listener.Stop();
        var failed = await api.SendReportAsync(report, "secret");
        Assert.False(failed.IsSuccess);
        Assert.NotEmpty(failed.Message);
    }
}
