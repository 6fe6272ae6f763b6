// Stand-in for the lidar unit, a device: it listens on 127.0.0.1:59386 and serves the records of
// a text file (one a line: ISO time, then the values), one request a line.
namespace DcuUnit
{
    using System;
    using System.Globalization;
    using System.IO;
    using System.Net;
    using System.Net.Sockets;
    using System.Threading.Tasks;

    public class Unit
    {
        private readonly TcpListener _listener = new TcpListener(IPAddress.Loopback, 59386);

        private readonly string[] _records;

        public Unit(string name, string recordsPath)
        {
            Name = name;
            _records = File.ReadAllLines(recordsPath);
        }

        public Guid Id { get; } = Guid.NewGuid();

        public string Name { get; }

        // Usage: DcuUnit NAME RECORDS_FILE
        public static void Main(string[] args)
        {
            new Unit(args[0], args[1]).Start().Wait();
        }

        public Task Start()
        {
            _listener.Start();
            return Task.Run(async () =>
            {
                while (true)
                {
                    using TcpClient client = await _listener.AcceptTcpClientAsync();
                    Serve(new StreamReader(client.GetStream()), new StreamWriter(client.GetStream()) { AutoFlush = true });
                }
            });
        }

        public void Stop()
        {
            _listener.Stop();
        }

        private void Serve(StreamReader reader, StreamWriter writer)
        {
            for (string line; (line = reader.ReadLine()) != null;)
            {
                string[] request = line.Split(' ');
                if (request[0] == "INFO") writer.WriteLine(Id + " " + Name);
                if (request[0] == "PARAM") writer.WriteLine("OK");
                if (request[0] != "QUERY") continue;
                // QUERY from to bound, the bound a BoundType name
                DateTime from = Time(request[1]), to = Time(request[2]);
                foreach (string record in _records)
                {
                    DateTime time = Time(record);
                    if ((time > from || time == from && request[3].StartsWith("FromBoundInclusive"))
                        && (time < to || time == to && request[3].EndsWith("ToBoundInclusive")))
                        writer.WriteLine(record);
                }
                writer.WriteLine("END");
            }
        }

        private static DateTime Time(string text)
        {
            return DateTime.Parse(text.Split(' ')[0], CultureInfo.InvariantCulture);
        }
    }
}
