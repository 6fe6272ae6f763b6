/*
 * Drives OzDevProxy.Instance against local units on the loopback port 59386. The first test runs a
 * full connect, query and read cycle against a DcuUnit serving a temporary file. The second tests
 * a connect to an empty address. The third uses a bare listener that names itself and then drops
 * the connection. Each test sets URLString itself before connecting.
 */
namespace OzLidarTemporalAnalyst.Tests
{
    using System;
    using System.IO;
    using System.Net;
    using System.Net.Sockets;
    using System.Threading.Tasks;
    using Xunit;

    // One class, so that the tests on the unit's fixed port run one after another.
    public class OzDevProxyTests
    {
        private readonly OzDevProxy _proxy = OzDevProxy.Instance;

        [Fact]
        public void LoadsTheRecordsOfTheRangeFromTheUnit()
        {
            string path = Path.GetTempFileName();
            // Three records a day apart, so the query below can select only the middle one.
            File.WriteAllLines(path, new[] { "2026-03-01T00:00:00 1", "2026-03-02T00:00:00 2.5 3", "2026-03-03T00:00:00 4" });
            DcuUnit.Unit unit = new DcuUnit.Unit("Roof unit", path);
            unit.Start();
            _proxy.URLString = "127.0.0.1";
            Assert.True(_proxy.Connect());
            // The unit makes a new Guid for each instance, so a match shows the proxy took the id
            // from this unit's answer.
            Assert.Equal(unit.Id, _proxy.DevID);
            Assert.Equal("Roof unit", _proxy.DevName);
            // The expected result is the 2 March record alone and then null. So the start of the
            // range counts as inside and the 3 March record at its end as outside.
            _proxy.BeginQueryData(new DateTime(2026, 3, 2), new DateTime(2026, 3, 3));
            Assert.Equal(new[] { 2.5, 3 }, _proxy.GetNextOzData().Values);
            Assert.Null(_proxy.GetNextOzData());
            // Disconnect and Stop release the fixed port for the tests that follow.
            _proxy.Disconnect();
            unit.Stop();
        }

        [Fact]
        public void ConnectWithAnEmptyAddressFails()
        {
            _proxy.URLString = "";
            // An empty address must give false from Connect rather than an exception.
            Assert.False(_proxy.Connect());
        }

        [Fact]
        public void ConnectThatFailsAfterTheUnitAnsweredKeepsThePreviousUnit()
        {
            // A unit that names itself, then closes before its compute parameters.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 59386);
            listener.Start();
            // Answers only the first request, with an id and a name, then disposes the client, so
            // any later request finds the connection closed.
            Task.Run(() =>
            {
                using TcpClient client = listener.AcceptTcpClient();
                new StreamReader(client.GetStream()).ReadLine();
                new StreamWriter(client.GetStream()) { AutoFlush = true }.WriteLine(Guid.NewGuid() + " Broken unit");
            });
            // This name must survive the failed Connect, even though the broken unit already
            // answered with its own name.
            _proxy.DevName = "Previous unit";
            _proxy.URLString = "127.0.0.1";
            Assert.False(_proxy.Connect());
            Assert.Equal("Previous unit", _proxy.DevName);
            listener.Stop();
        }
    }
}
