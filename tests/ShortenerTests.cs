using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using ScheduleSend.UI;
using ScheduleSend.Utils;
using Shortener;
using Xunit;

namespace ListLeaker.Tests
{
    public class ShortenerTests
    {
        private static readonly ShortenerServer Server = Start();

        private static ShortenerServer Start()
        {
            var server = new ShortenerServer(FreePort(), "alice", "s3cret");
            server.Start();
            return server;
        }

        private static int FreePort()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        private static void Register(string url, string password)
        {
            var dialog = new DlgRegisterShortener();
            dialog.tbUrl.Text = url;
            dialog.tbUsername.Text = "alice";
            dialog.tbPassword.Text = password;
            Assert.True(dialog.SaveAccount());
        }

        [Fact]
        public void ShortUrlRedirectsToTheLongUrl()
        {
            Register(Server.Address + "/", "s3cret");
            Assert.Equal("alice", RegistryHelper.GetString("ShortenerUsername"));
            Assert.Equal("s3cret", RegistryHelper.GetString("ShortenerPassword"));

            var dialog = new DlgUrlShortener();
            Assert.Equal("Short URL is copied to Clipboard!", dialog.Shorten("https://example.com/spring sale?a=1&b=2"));
            Assert.StartsWith(Server.Address + "/", dialog.tbShortUrl.Text);
            Assert.Equal(dialog.tbShortUrl.Text, Clipboard.GetText());

            var request = (HttpWebRequest)WebRequest.Create(dialog.tbShortUrl.Text);
            request.AllowAutoRedirect = false;
            using (var response = (HttpWebResponse)request.GetResponse())
            {
                Assert.Equal("https://example.com/spring sale?a=1&b=2", response.Headers["Location"]);
            }
        }

        [Fact]
        public void WrongPasswordIsRefused()
        {
            Register(Server.Address + "/", "wrong");

            Assert.Equal("The shortener refused the username or password!", new DlgUrlShortener().Shorten("https://example.com/"));
        }

        [Fact]
        public void UnreachableServiceIsSaid()
        {
            Register("http://localhost:" + FreePort() + "/", "s3cret");

            Assert.Equal("The shortener service can't be reached!", new DlgUrlShortener().Shorten("https://example.com/"));
        }
    }
}
