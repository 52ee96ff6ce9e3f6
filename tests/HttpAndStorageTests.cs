/*
 * Runs HTTPRequest against a local HttpListener and checks that each reply reaches the callback as
 * a PurchaseInfo and that the request object then removes itself. Errors and time-outs come back
 * as ClientError, and test mode sends without calling back or cleaning up. The storage test uses
 * reflection to pair every UserInfoStorage save method with every load method on the same
 * PlayerPrefs folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using UnityEngine;
using Xunit;

/// <summary>
/// IDisposable is listed again so that the interface's Dispose maps to the new Dispose below, and
/// that method closes the server before the base cleanup.
/// </summary>
public class HttpAndStorageTests : EngineTest, IDisposable
{
    readonly HttpListener server = new HttpListener();
    readonly string url;
    int requests;

    // A loopback server on a free port: /missing answers 404, /slow never answers, anything else
    // echoes the method, the body and the X-Test header.
    public HttpAndStorageTests()
    {
        // Port 0 makes the OS pick a free port; the probe is stopped so HttpListener can bind to
        // that port.
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
        probe.Stop();
        server.Prefixes.Add(url);
        server.Start();
        Serve();
    }

    async void Serve()
    {
        try
        {
            while (true)
            {
                HttpListenerContext c = await server.GetContextAsync();
                requests++;
                // No reply is written, so the request stays open until the client's time-out.
                if (c.Request.Url.AbsolutePath == "/slow") continue;
                c.Response.StatusCode = c.Request.Url.AbsolutePath == "/missing" ? 404 : 200;
                string body = new StreamReader(c.Request.InputStream).ReadToEnd();
                // A GET with no body and no header yields "GET" followed by two spaces, which is
                // the exact text the GET test expects.
                byte[] reply = Encoding.UTF8.GetBytes(c.Request.HttpMethod + " " + body + " " + c.Request.Headers["X-Test"]);
                c.Response.OutputStream.Write(reply, 0, reply.Length);
                c.Response.Close();
            }
        }
        catch (Exception) { } // the server stopped
    }

    public new void Dispose()
    {
        server.Close();
        base.Dispose();
    }

    PurchaseInfo Send(Func<HTTPRequest, Action<PurchaseInfo>, WWW> send, int timeOut = 10)
    {
        HTTPRequest request = HTTPRequest.CreateRequest();
        request.TIME_OUT = timeOut;
        PurchaseInfo reply = null;
        send(request, r => reply = r);
        // Up to 3000 frames, each about 5 ms apart, allow for a real network round trip.
        RunUntil(() => reply != null, 3000);
        Frames(1);
        // One more frame after the callback, and the request object must be gone from the scene.
        Assert.Null(PlayerLoop.Find("HTTPRequest"));
        return reply;
    }

    [Fact]
    public void GetCallsBackWithOkAndTheTextThenDestroysItself()
    {
        PurchaseInfo reply = Send((r, done) => r.Get(url + "config", done));
        Assert.Equal(StatusCode.OK, reply.Status);
        Assert.Equal("GET  ", reply.Text);
    }

    [Fact]
    public void PostSendsTheDataWithAndWithoutHeaders()
    {
        byte[] data = Encoding.UTF8.GetBytes("coins=5");
        Assert.Equal("POST coins=5 ", Send((r, done) => r.POST(url, data, done)).Text);
        Dictionary<string, string> head = new Dictionary<string, string> { { "X-Test", "yes" } };
        Assert.Equal("POST coins=5 yes", Send((r, done) => r.POST(url, data, head, done)).Text);
    }

    [Fact]
    public void AnErrorOrATimeOutGivesClientError()
    {
        PurchaseInfo missing = Send((r, done) => r.Get(url + "missing", done));
        Assert.Equal(StatusCode.ClientError, missing.Status);
        Assert.Equal("404 Not Found", missing.Text);
        // A time-out of 0 against /slow, which never answers, must still report ClientError.
        Assert.Equal(StatusCode.ClientError, Send((r, done) => r.Get(url + "slow", done), 0).Status);
    }

    [Fact]
    public void TestModeSendsWithoutWaiting()
    {
        HTTPRequest request = HTTPRequest.CreateRequest();
        request.TEST = true;
        bool called = false;
        // In test mode the request goes out but the callback is never called, and the object stays
        // alive.
        WWW www = request.Get(url, r => called = true);
        RunUntil(() => www.isDone);
        Frames(2);
        Assert.Equal(1, requests);
        Assert.False(called);
        Assert.NotNull(PlayerLoop.Find("HTTPRequest"));
    }

    static IEnumerable<MethodInfo> Storage(string prefix)
    {
        // Ordering by name keeps each run's save and load sequence the same.
        return typeof(UserInfoStorage).GetMethods().Where(m => m.Name.StartsWith(prefix)).OrderBy(m => m.Name);
    }

    // Every save method's profile comes back from every load method.
    [Fact]
    public void AnySaveLoadsBackFromAnyLoadAndNoKeyGivesANewProfile()
    {
        foreach (MethodInfo load in Storage("Load"))
        {
            // With nothing saved yet, every load returns a fresh profile with zero balance and no
            // open games.
            UserInfo fresh = (UserInfo)load.Invoke(null, null);
            Assert.Equal(0, fresh.Balance);
            Assert.Empty(fresh.OpenGamesIds);
        }
        int balance = 0;
        foreach (MethodInfo save in Storage("Save"))
        {
            // The counter gives each save a distinct balance and open-game list, and its name goes
            // into RegisterURL, so a load cannot pass by matching an older save.
            UserInfo saved = new UserInfo { Balance = ++balance, RegisterURL = save.Name, OpenGamesIds = { balance, 7 } };
            save.Invoke(null, new object[] { saved });
            foreach (MethodInfo load in Storage("Load"))
                Assert.Equal(JsonConvert(saved), JsonConvert((UserInfo)load.Invoke(null, null)));
        }
        // The counter shows 30 save methods were exercised, against 39 load methods.
        Assert.Equal(30, balance);
        Assert.Equal(39, Storage("Load").Count());
    }

    static string JsonConvert(UserInfo info) { return Newtonsoft.Json.JsonConvert.SerializeObject(info); }
}
