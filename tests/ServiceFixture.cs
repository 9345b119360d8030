/*
 * Runs the stub server as a child process, reads its listening address from standard output and
 * points the service clients at it through an environment variable for the tests. Dispose clears
 * that variable and stops the process.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net.Http;
using System.Text.RegularExpressions;

/// <summary>
/// Starts stubs/Server on a free loopback port and points the service clients at it through
/// APIBASE_SERVICE_HOST.
/// </summary>
public sealed class ServiceFixture : IDisposable
{
    public readonly string Host;
    readonly Process server;

    public ServiceFixture()
    {
        string dll = Path.Combine(AppContext.BaseDirectory, "Server.dll");
        server = Process.Start(new ProcessStartInfo("dotnet", "\"" + dll + "\" 0")
        {
            RedirectStandardOutput = true,
            UseShellExecute = false,
        });
        string line;
        // Skips output until the server's "listening " line; if output ends first, line is null
        // and Host becomes empty.
        while ((line = server.StandardOutput.ReadLine()) != null && !line.StartsWith("listening "))
        {
        }
        Host = Regex.Match(line ?? "", @"http://[^/\s]+").Value;
        // Keeps draining the remaining output on a background thread so the server never blocks on
        // a full pipe.
        new System.Threading.Thread(() => server.StandardOutput.ReadToEnd()) { IsBackground = true }.Start();
        Environment.SetEnvironmentVariable(ApiBase.Base.ServiceApiBase.SERVICE_HOST_SETTING, Host);
    }

    public string Get(string path)
    {
        using (HttpClient client = new HttpClient())
            return client.GetStringAsync(Host + path).GetAwaiter().GetResult();
    }

    public void Dispose()
    {
        Environment.SetEnvironmentVariable(ApiBase.Base.ServiceApiBase.SERVICE_HOST_SETTING, null);
        if (!server.HasExited)
            server.Kill();
    }
}

/// <summary>
/// Every test class in the "service" collection shares one fixture instance, and so one server.
/// </summary>
[Xunit.CollectionDefinition("service")]
public class ServiceCollection : Xunit.ICollectionFixture<ServiceFixture> { }
