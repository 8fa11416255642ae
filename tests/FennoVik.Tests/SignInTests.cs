using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using FennoVikApi;
using SplitMediaLabs.StreamingSdk;
using SplitMediaLabs.Xsplit.AddinFramework;
using Xunit;
using static FennoVik.Tests.DialogTests;

namespace FennoVik.Tests
{
    /// <summary>The API stand-in on a free 127.0.0.1 port, started before the plug-in first reads Urls.</summary>
    internal static class Api
    {
        public const string Anna = "anna@example.com", AnnaPassword = "open&sesame+1";
        public const string MainStage = "rtmp://ingest1.example/live|mainstage?auth=k3y1|https://anna.cdn.example/live/mainstage/playlist.m3u8";
        public const string Backstage = "srt://ingest2.example:19998/?streamid=#!::r=srtlive/backstage,auth=k3y2|backstage|https://anna.cdn.example/srtlive/backstage/playlist.m3u8";

        static Api()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            string address = "127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            ApiServer.Start(address, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data.json"));
            Environment.SetEnvironmentVariable("FENNOVIK_API_URL", "http://" + address);
        }

        public static ChannelSettings Login(string username = Anna, string password = AnnaPassword)
        {
            return new ChannelSettings { Username = username, Password = password };
        }

        public static void Pick(FennoVikProps props, string entry)
        {
            var channels = Get<ComboBox>(props, "cboStreamChannel");
            channels.SelectedIndex = channels.FindStringExact(entry);
        }
    }

    public class SignInTests
    {
        [Fact]
        public void SignsInAndListsTheActiveLives()
        {
            using (var props = new FennoVikProps { Channel = Api.Login() })
            {
                var channels = props.StreamAuth.GetChannels();
                Assert.Equal(2, channels.Count);
                Assert.Equal(Api.MainStage, channels["Main stage"]);
                Assert.Equal(Api.Backstage, channels["Backstage"]);
            }
        }

        [Fact]
        public void PickingAnEntrySetsTheProtocols()
        {
            using (var props = Open(Api.Login()))
            {
                Api.Pick(props, "Main stage");
                Get<CheckBox>(props, "chkStreamDelay").Checked = true;
                Api.Pick(props, "Backstage");
                Assert.True(Get<RadioButton>(props, "rbSrt").Checked);
                Assert.False(Get<RadioButton>(props, "rbRtmp").Enabled);
                Assert.False(Get<RadioButton>(props, "rbRtsp").Enabled);
                Assert.False(Get<CheckBox>(props, "chkStreamDelay").Enabled);
                Assert.False(Get<CheckBox>(props, "chkStreamDelay").Checked);
                Api.Pick(props, "Main stage");
                Assert.True(Get<RadioButton>(props, "rbRtmp").Checked);
                Assert.True(Get<RadioButton>(props, "rbRtsp").Enabled);
                Assert.True(Get<CheckBox>(props, "chkStreamDelay").Enabled);
            }
        }

        [Fact]
        public void OkSavesTheRtspOrSrtTarget()
        {
            var channel = Api.Login();
            using (var props = Open(channel))
            {
                Api.Pick(props, "Main stage");
                Get<RadioButton>(props, "rbRtsp").Checked = true;
                Get<Button>(props, "btnOK").PerformClick();
                Assert.Equal(DialogResult.OK, props.DialogResult);
                Assert.Equal("rtsp://ingest1.example/live", channel.RtmpUrl);
                Assert.Equal("mainstage?auth=k3y1", channel.StreamName);
                Assert.Equal("https://anna.cdn.example/live/mainstage/playlist.m3u8", channel.Link);
                Assert.Equal("rtsp", channel.ServiceType);
                Assert.Equal(channel.RtmpUrl, channel.ServerUrl);

                Api.Pick(props, "Backstage");
                Get<Button>(props, "btnOK").PerformClick();
                Assert.Equal("srt://ingest2.example:19998/?streamid=#!::r=srtlive/backstage,auth=k3y2", channel.RtmpUrl);
                Assert.Equal("srt", channel.ServiceType);
            }
        }

        [Fact]
        public void ReopeningSelectsTheSavedEntryAndServiceType()
        {
            var channel = Api.Login();
            channel.StreamChannel = "Main stage";
            channel.ServiceType = "rtsp";
            using (var props = Open(channel))
            {
                Assert.Equal(Api.Anna, Get<TextBox>(props, "txtUsername").Text);
                Assert.Equal(Api.MainStage, Get<ComboBox>(props, "cboStreamChannel").SelectedValue);
                Assert.True(Get<RadioButton>(props, "rbRtsp").Checked);
            }
        }
    }

    /// <summary>GetChannels' error paths, each a message for the user.</summary>
    public class SignInErrorTests
    {
        private static string Fail(FennoVikProps props, string username, string password)
        {
            props.Channel.Username = username;
            props.Channel.Password = password;
            return Assert.Throws<ShowMessageException>(() => props.StreamAuth.GetChannels()).Message;
        }

        [Fact]
        public void WrongPasswordIsRefusedThenTheRightOneSignsIn()
        {
            using (var props = new FennoVikProps { Channel = Api.Login() })
            {
                string message = Fail(props, Api.Anna, "wrong");
                Assert.StartsWith(props.GetLocalizedText("msgInvalidCredentials").Split('{')[0], message);
                props.Channel.Password = Api.AnnaPassword;
                Assert.Equal(2, props.StreamAuth.GetChannels().Count);
            }
        }

        [Fact]
        public void InactiveAccountIsNamedAndTheNextCredentialsAreAnswered()
        {
            using (var props = new FennoVikProps { Channel = Api.Login() })
            {
                Assert.Equal(2, props.StreamAuth.GetChannels().Count);
                Assert.Equal(string.Format(props.GetLocalizedText("msgAccountIsNotActive"), "boris-live"), Fail(props, "boris@example.com", "boris-pass"));
                props.Channel.Username = Api.Anna;
                props.Channel.Password = Api.AnnaPassword;
                Assert.Equal(2, props.StreamAuth.GetChannels().Count);
            }
        }

        [Fact]
        public void AccountWithoutActiveLiveIsReported()
        {
            using (var props = new FennoVikProps { Channel = Api.Login() })
                Assert.Equal(props.GetLocalizedText("msgLivesHasNoActive"), Fail(props, "carla@example.com", "carla-pass"));
        }
    }
}
