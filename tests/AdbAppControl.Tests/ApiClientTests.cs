using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using AdbAppControl.Http;
using AdbAppControl.Http.Models;
using AdbAppControl.ProcessManager;
using Xunit;
using static AdbAppControl.Tests.FormHost;

namespace AdbAppControl.Tests
{
    // ApiClient and the process list against the stand-ins of stubs/Server (ADAC_SERVER points the client at them).
    public class ApiClientTests
    {
        [Fact]
        public void AnAnswerNotInTheApisFormatGivesNeitherDataNorMessage()
        {
            // The file server answers every method with an empty 404.
            int port = FreePort();
            new StubServer.FileService(port, Path.GetTempPath()).Start();
            Environment.SetEnvironmentVariable(ServerAddress.Variable, "127.0.0.1:" + port);
            try
            {
                ServerResult<UpdateModel> result = ApiClient.Get<UpdateModel>(ApiClient.BuildUrl("update"), new { lang = "en" }).Result;
                Assert.Equal(HttpStatusCode.NotFound, result.Status);
                Assert.Null(result.Data);
                Assert.Null(result.Message);
            }
            finally { Environment.SetEnvironmentVariable(ServerAddress.Variable, null); }
        }

        [Fact]
        public void ProcessListIsClassedByTheServerAndIsNullWithoutIt()
        {
            int port = FreePort();
            new StubServer.ApiService(port, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "api-data.json")).Start();
            // The test assembly may run from a shadow copy, so the adb folder is found from the base directory.
            var adb = new AdbIO { AdbFolder = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../002_AdbAppControl/bin/Debug/net48/adb")), ShowBusyIndicator = false };
            adb.StartAdbProcess();
            adb.AdbProcess.StartInfo.EnvironmentVariables["DEVICE_STUB_STATE"] = Path.Combine(Path.GetTempPath(), "processes-" + Guid.NewGuid().ToString("N"));
            var service = new ProcessService(adb);
            Environment.SetEnvironmentVariable(ServerAddress.Variable, "127.0.0.1:" + port);
            try
            {
                service.ReadProcessTable();
                List<ProcessInfo> list = service.ParseProcessResponse(service.GetCurrentProcessList().Result);
                // Known to the server's data, and unknown (its package is its label); processes without a package are left out.
                Assert.Contains(list, p => p.Package == "com.android.systemui" && p.Label == "System UI"
                    && p.Category == AppItem.AppCategory.System && p.Flag == ProcessFlags.ProcessFlag.SysNative);
                Assert.Contains(list, p => p.Package == "org.telegram.messenger" && p.Label == p.Package && p.Flag == ProcessFlags.ProcessFlag.None);
                Assert.DoesNotContain(list, p => p.Package == "system_server" || p.Package == "init");
                Assert.All(list, p => Assert.EndsWith("%)", p.MemoryUsage));

                Environment.SetEnvironmentVariable(ServerAddress.Variable, "127.0.0.1:" + FreePort());
                Assert.Null(service.GetCurrentProcessList().Result);
            }
            finally { Environment.SetEnvironmentVariable(ServerAddress.Variable, null); }
        }
    }
}
