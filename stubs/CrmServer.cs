// Stand-in for the CRM's _api/sendData.php: checks the bearer token and keeps each JSON report in memory.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Text.Json;

// Handles requests one at a time: a token mismatch gives 401, invalid JSON gives 400, and anything
// else gives 200.
var reports = new List<string>();
var listener = new HttpListener();
listener.Prefixes.Add("http://127.0.0.1:5080/_api/");
listener.Start();
while (true)
{
    var context = listener.GetContext();
    var body = new StreamReader(context.Request.InputStream).ReadToEnd();
    var status = 200;
    string reply;
    if (context.Request.Headers["Authorization"] != "Bearer " + args[0])
    {
        status = 401;
        reply = "Wrong or missing bearer token";
    }
    else
    {
        try
        {
            JsonDocument.Parse(body).Dispose();
            reports.Add(body);
            reply = $"Report {reports.Count} received: {body}";
        }
        catch (JsonException ex)
        {
            status = 400;
            reply = ex.Message;
        }
    }
    Console.WriteLine($"{status} {reply}");
    context.Response.StatusCode = status;
    context.Response.OutputStream.Write(Encoding.UTF8.GetBytes(reply));
    context.Response.Close();
}
