/*
 * Stand-in for the URL shortener's service, which can't be had here: a small HTTP server on
 * loopback. GET /?username=..&password=..&action=shorturl&format=simple&url=.. checks the account
 * (403 when wrong), makes a new code and answers <address>/<code>; GET /<code> redirects to the URL.
 * Usage: Shortener.exe <port> <username> <password>
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Text;
using System.Threading;

namespace Shortener
{
    public class ShortenerServer
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly Dictionary<string, string> urls = new Dictionary<string, string>();
        private readonly string username;
        private readonly string password;

        public ShortenerServer(int port, string username, string password)
        {
            Address = "http://localhost:" + port;
            listener.Prefixes.Add(Address + "/");
            this.username = username;
            this.password = password;
        }

        public string Address { get; }

        public void Start()
        {
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        private void Serve()
        {
            while (true)
            {
                var context = listener.GetContext();
                var query = context.Request.QueryString;
                var response = context.Response;
                var code = context.Request.Url.AbsolutePath.Trim('/');
                string longUrl;
                if (code.Length > 0)
                {
                    if (urls.TryGetValue(code, out longUrl))
                        response.Redirect(longUrl);
                    else
                        response.StatusCode = 404;
                }
                else if (query["action"] != "shorturl" || string.IsNullOrEmpty(query["url"]))
                {
                    response.StatusCode = 400;
                }
                else if (query["username"] != username || query["password"] != password)
                {
                    response.StatusCode = 403;
                }
                else
                {
                    code = Guid.NewGuid().ToString("N").Substring(0, 6);
                    urls[code] = query["url"];
                    var body = Encoding.UTF8.GetBytes(Address + "/" + code);
                    response.OutputStream.Write(body, 0, body.Length);
                }
                response.Close();
            }
        }

        public static void Main(string[] args)
        {
            var server = new ShortenerServer(int.Parse(args[0]), args[1], args[2]);
            server.Start();
            Console.WriteLine("Shortener listening at " + server.Address);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
