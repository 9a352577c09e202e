// Replacement for the game's log server: listens on this machine (http://127.0.0.1:3636/, or the prefix given as argument),
// prints each request's path and JSON body on one line and answers 200.
using System;
using System.IO;
using System.Net;

HttpListener listener = new HttpListener();
listener.Prefixes.Add(args.Length > 0 ? args[0] : "http://127.0.0.1:3636/");
listener.Start();
Console.WriteLine("log server listening on " + string.Join(" ", listener.Prefixes));
while (true)
{
    HttpListenerContext context = listener.GetContext();
    using (StreamReader reader = new StreamReader(context.Request.InputStream))
    {
        Console.WriteLine(context.Request.Url.AbsolutePath + " " + reader.ReadToEnd());
    }
    context.Response.StatusCode = 200;
    context.Response.Close();
}
