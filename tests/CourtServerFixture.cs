using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using Refit;
using SelriLia.Service;
using SelriLia.Service.Common;
using SelriLia.Service.Model;
using Xunit;

namespace SelriLia.Tests
{
    /// <summary>
    /// Starts stubs/CourtServer on a free port with its seed.json, points ip.ini in the test output
    /// folder at it, and takes the client and user tokens the tests carry.
    /// </summary>
    public class CourtServerFixture : IDisposable
    {
        /// <summary>
        /// The test classes that use the court server share one: 002's ServiceConfig reads ip.ini
        /// once per process.
        /// </summary>
        public const string Collection = "CourtServer";

        public const string ClientId = "selrilia-client";
        public const string ClientSecret = "selrilia-secret";
        public const string Account = "13800000001";
        public const string Password = "123456";

        private readonly Process server;
        private readonly List<string> output = new List<string>();

        public DataService Service { get; }
        public string ClientToken { get; }
        public string UserToken { get; }

        public CourtServerFixture()
        {
            string folder = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            IpIni.Write("server", "Url=http://127.0.0.1:" + port, "ClientId=" + ClientId, "ClientSecret=" + ClientSecret);

            var start = new ProcessStartInfo(Path.Combine(folder, "CourtServer.exe"), "seed.json " + port)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                WorkingDirectory = folder
            };
            server = Process.Start(start);
            server.OutputDataReceived += (sender, e) => { lock (output) output.Add(e.Data ?? ""); };
            server.BeginOutputReadLine();
            try
            {
                WaitForLine("CourtServer listening");
                Service = new DataService();
                Service.GetClientToken(ClientId, ClientSecret).Wait();
                ClientToken = DataService.ClientToken;
                UserToken = PasswordGrant(Account, Password).Result.AccessToken;
            }
            catch
            {
                // xunit does not dispose a fixture whose constructor threw.
                Dispose();
                throw;
            }
        }

        /// <summary>
        /// The request DataService.GetPasswordToken sends, without the MAC address: that step reads
        /// WMI, which Mono does not have (checked by reading).
        /// </summary>
        public Task<TokenModel> PasswordGrant(string account, string password)
        {
            IRestApi api = RestService.ForGenerated<IRestApi>(ServiceConfig.Current.ApiEndPoint, ServiceConfig.Current.RefitSettings);
            string param = "username=" + CommonMethod.Encrypt(account) + "&password=" + CommonMethod.Encrypt(password) + "&grant_type=password&scope=scope_core+scope_judge&loginType=virtualNumberLogin&role=litigant&address=" + CommonMethod.Encrypt("");
            return api.GetPasswordToken(param, "Basic " + CommonMethod.ConvertBase64(ClientId + ":" + ClientSecret));
        }

        /// <summary>The last line of the server's console that starts with prefix.</summary>
        public string WaitForLine(string prefix)
        {
            for (int i = 0; i < 300 && !server.HasExited; i++)
            {
                lock (output)
                {
                    string line = output.LastOrDefault(l => l.StartsWith(prefix));
                    if (line != null)
                    {
                        return line;
                    }
                }
                Thread.Sleep(100);
            }
            throw new TimeoutException("CourtServer wrote no line " + prefix);
        }

        public void Dispose()
        {
            server.Kill();
            server.Dispose();
        }
    }

    [CollectionDefinition(CourtServerFixture.Collection)]
    public class CourtServerCollection : ICollectionFixture<CourtServerFixture>
    {
    }
}
