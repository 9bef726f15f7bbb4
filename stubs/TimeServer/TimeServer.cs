// Stand-in for the time server that TimeCheck asks (http://time-server.example/time.php), which
// can't be had. It answers every HTTP request, direct or sent to it as a proxy, with the current
// time as text in the form yyyy/M/d/H/m/s, computed at the moment of the request. It listens on
// the loopback address, on the port given as its argument or in TIME_SERVER_PORT (8765 by default).
using System;
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

public sealed class TimeServer : IDisposable
{
    readonly TcpListener listener;

    public TimeServer(int port)
    {
        listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        Task.Run(Serve);
    }

    public int Port { get { return ((IPEndPoint)listener.LocalEndpoint).Port; } }

    async Task Serve()
    {
        while (true)
        {
            TcpClient client;
            try { client = await listener.AcceptTcpClientAsync(); }
            catch (Exception) { return; }
            _ = Task.Run(() => Answer(client));
        }
    }

    static void Answer(TcpClient client)
    {
        using (client)
        {
            var stream = client.GetStream();
            var request = new StringBuilder();
            var buffer = new byte[1024];
            int n;
            while (!request.ToString().Contains("\r\n\r\n") && (n = stream.Read(buffer, 0, buffer.Length)) > 0)
                request.Append(Encoding.ASCII.GetString(buffer, 0, n));
            var body = DateTime.Now.ToString("yyyy/M/d/H/m/s", CultureInfo.InvariantCulture);
            var response = "HTTP/1.1 200 OK\r\nContent-Type: text/plain\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n" + body;
            var bytes = Encoding.ASCII.GetBytes(response);
            stream.Write(bytes, 0, bytes.Length);
        }
    }

    public void Dispose() { listener.Stop(); }

    public static void Main(string[] args)
    {
        var port = int.Parse(args.Length > 0 ? args[0] : Environment.GetEnvironmentVariable("TIME_SERVER_PORT") ?? "8765");
        using (new TimeServer(port))
        {
            Console.WriteLine("Time server on 127.0.0.1:" + port);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
