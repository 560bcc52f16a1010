// Stand-in for the web page that sends the signing program its messages: connects to the local
// WebSocket, prints what the program says and sends each argument as one message.
// Usage: Page.exe ws://127.0.0.1:8081/KySo message [message ...]
using System;
using System.Threading;
using WebSocketSharp;

class Page
{
    static void Main(string[] args)
    {
        using (var socket = new WebSocket(args[0]))
        {
            socket.OnMessage += (s, e) => Console.WriteLine("< " + e.Data);
            socket.Connect();
            Thread.Sleep(500);
            for (int i = 1; i < args.Length; i++)
            {
                Console.WriteLine("> " + args[i]);
                socket.Send(args[i]);
            }
            Thread.Sleep(500);
        }
    }
}
