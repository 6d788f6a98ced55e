/*
 * Tests the service end to end by calling its protected OnStart and OnStop through reflection. It
 * sends two lines to AppServerSystem.Port over loopback and checks that they reach
 * appService.OnRawOutput in order. It then checks that connecting fails after the stop.
 */
using System.Collections.Concurrent;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using VelbeRo.AppicationServices;
using VelbeRoActors.System;
using Xunit;

namespace VelbeRo.Tests
{
    public class ServiceTests
    {
        [Fact]
        public void ServiceRaisesClientLinesUntilStopped()
        {
            var lines = new ConcurrentQueue<string>();
            var appService = new VelbeRoAppService();
            appService.OnRawOutput += lines.Enqueue;
            var winService = new VelbeRoWinService(appService);
            var flags = BindingFlags.NonPublic | BindingFlags.Instance;
            // new object[1] passes null as the single args parameter.
            typeof(VelbeRoWinService).GetMethod("OnStart", flags).Invoke(winService, new object[1]);
            new TcpClient("127.0.0.1", AppServerSystem.Port).Client.Send(Encoding.ASCII.GetBytes("first\nsecond\n"));
            // SpinUntil returns false on timeout instead of failing, leaving the Assert below to
            // report missing lines.
            SpinWait.SpinUntil(() => lines.Count == 2, 5000);
            Assert.Equal(new[] { "first", "second" }, lines);
            typeof(VelbeRoWinService).GetMethod("OnStop", flags).Invoke(winService, null);
            // With the listener stopped, nothing accepts on the port, so connecting throws.
            Assert.Throws<SocketException>(() => new TcpClient("127.0.0.1", AppServerSystem.Port));
            appService.Dispose();
        }
    }
}
