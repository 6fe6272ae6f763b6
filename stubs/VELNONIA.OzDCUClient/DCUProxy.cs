// Stand-in for the lidar unit's client (VELNONIA.OzDCUClient): a TCP client of the unit, one
// request a line.
namespace VELNONIA.OzDCUClient
{
    using System;
    using System.IO;
    using System.Net.Sockets;
    using VELNONIA.OzData;

    public class DCUProxy
    {
        private TcpClient _client;

        private StreamReader _reader;

        private StreamWriter _writer;

        public OzLidarBasicInfo Connect(string url, int port)
        {
            Disconnect();
            _client = new TcpClient(url, port);
            _reader = new StreamReader(_client.GetStream());
            _writer = new StreamWriter(_client.GetStream()) { AutoFlush = true };
            // The unit answers "<id> <name>".
            string[] info = Request("INFO").Split(new[] { ' ' }, 2);
            return new OzLidarBasicInfo { DevID = Guid.Parse(info[0]), DevName = info[1] };
        }

        public OzComputeParam GetComputeParam()
        {
            Request("PARAM");
            return new OzComputeParam();
        }

        public void BeginQueryRawData(DateTime from, DateTime to, BoundType bound)
        {
            _writer.WriteLine("QUERY " + from.ToString("o") + " " + to.ToString("o") + " " + bound);
        }

        // The unit ends the records of a query with "END".
        public string GetNextData()
        {
            string line = Request(null);
            return line == "END" ? null : line;
        }

        public void Disconnect()
        {
            _client?.Close();
        }

        private string Request(string request)
        {
            if (request != null) _writer.WriteLine(request);
            return _reader.ReadLine() ?? throw new IOException("The unit closed the connection.");
        }
    }
}
