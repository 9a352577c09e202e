/*
 * Capture routes Console.Out and Console.Error into one StringWriter while an action runs. Send
 * invokes a private Unity message by reflection, and TestLogServer records request bodies on a
 * free loopback port.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading.Tasks;
using Xunit;

// 测试共用静态单例，不并行
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class TestHelp
{
    /// <summary>Console output (Debug.Log and Debug.LogError) written while the action runs.</summary>
    public static string Capture(Action action)
    {
        TextWriter output = Console.Out, error = Console.Error;
        StringWriter writer = new StringWriter();
        Console.SetOut(writer);
        Console.SetError(writer);
        try
        {
            action();
        }
        finally
        {
            // Runs even when the action throws, so a failed assertion does not leave the console
            // redirected.
            Console.SetOut(output);
            Console.SetError(error);
        }
        return writer.ToString();
    }

    /// <summary>Delivers a Unity message (a private method) as the engine does.</summary>
    public static void Send(object component, string message, params object[] args)
    {
        component.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(component, args);
    }
}

/// <summary>A log server on a free loopback port: keeps each request's body and answers 200.</summary>
sealed class TestLogServer : IDisposable
{
    private readonly HttpListener listener = new HttpListener();
    public readonly List<string> Bodies = new List<string>();
    public readonly string Url;

    public TestLogServer()
    {
        // Binding to port 0 lets the OS pick a free port. It is released at once so HttpListener
        // can take it.
        TcpListener tcp = new TcpListener(IPAddress.Loopback, 0);
        tcp.Start();
        Url = "http://127.0.0.1:" + ((IPEndPoint)tcp.LocalEndpoint).Port + "/event/";
        tcp.Stop();
        listener.Prefixes.Add(Url);
        listener.Start();
        Task.Run(() =>
        {
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                // The body is stored before the response is closed, and the client waits for that
                // response, so the body is already listed when the game's call returns.
                Bodies.Add(new StreamReader(context.Request.InputStream).ReadToEnd());
                context.Response.Close();
            }
        });
    }

    public void Dispose()
    {
        // Closing makes the pending GetContext throw, which ends the background loop.
        listener.Close();
    }
}
