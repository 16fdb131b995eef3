// Stand-in for the game's download server: answers a GET for .../Game.zip with a zip
// made at each request from stubs/game/, anything else with 404. Run from the repository's root.
using System;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Net.Sockets;
using System.Text;

TcpListener listener = new TcpListener(IPAddress.Loopback, 8080);
listener.Start();
Console.WriteLine("Download server stand-in listening on 127.0.0.1:8080");

while (true)
{
    using (TcpClient client = listener.AcceptTcpClient())
    using (NetworkStream stream = client.GetStream())
    {
        // The request line holds the whole address when the request comes through a proxy
        StreamReader reader = new StreamReader(stream);
        string[] request = (reader.ReadLine() ?? "").Split(' ');
        while (!string.IsNullOrEmpty(reader.ReadLine()))
        {
        }

        string status = "404 Not Found";
        MemoryStream body = new MemoryStream();
        if (request.Length == 3 && request[0] == "GET" && request[1].EndsWith("/Game.zip"))
        {
            ZipFile.CreateFromDirectory(Path.Combine("stubs", "game"), body);
            status = "200 OK";
        }

        byte[] head = Encoding.ASCII.GetBytes("HTTP/1.1 " + status + "\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n");
        stream.Write(head);
        body.WriteTo(stream);
    }
}
