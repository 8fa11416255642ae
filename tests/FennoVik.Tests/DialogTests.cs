using System.Reflection;
using System.Windows.Forms;
using SplitMediaLabs.StreamingSdk;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FennoVik.Tests
{
    /// <summary>The dialog and the auth as the stand-in host drives them, for channels without a login.</summary>
    public class DialogTests
    {
        /// <summary>A control of the dialog or of the host's form under it.</summary>
        internal static T Get<T>(Form form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        internal static FennoVikProps Open(ChannelSettings channel)
        {
            var props = new FennoVikProps { Channel = channel };
            props.Show();
            return props;
        }

        [Fact]
        public void OpensForNewAndSavedRtspChannel()
        {
            using (var props = Open(null))
            {
                Assert.True(Get<RadioButton>(props, "rbRtmp").Checked);
                Assert.NotNull(Get<PictureBox>(props, "pictureBox1").Image);
                Assert.Equal("No FennoVik account? Sign up here.", Get<LinkLabel>(props, "lnkSignUpHere").Text);
                Assert.True(Get<CheckBox>(props, "chkStreamDelay").Enabled);
            }
            var rtsp = new FennoVikProps { Channel = new ChannelSettings { ServiceType = "rtsp", RtmpUrl = "rtsp://ingest.example/live" } };
            using (rtsp)
            {
                Get<CheckBox>(rtsp, "chkStreamDelay").Checked = true;
                rtsp.Show();
                Assert.True(Get<RadioButton>(rtsp, "rbRtsp").Checked);
                Assert.False(Get<CheckBox>(rtsp, "chkStreamDelay").Enabled);
                Assert.False(Get<CheckBox>(rtsp, "chkStreamDelay").Checked);
                Assert.False(Get<Label>(rtsp, "lblTestBW").Enabled);
            }
        }

        [Fact]
        public void OkWithoutUsernamePasswordOrChannelSavesNothing()
        {
            var channel = new ChannelSettings();
            using (var props = Open(channel))
            {
                var ok = Get<Button>(props, "btnOK");
                ok.PerformClick();
                Get<TextBox>(props, "txtUsername").Text = "anna@example.com";
                ok.PerformClick();
                Get<TextBox>(props, "txtPassword").Text = "secret";
                ok.PerformClick();
                Assert.Equal(DialogResult.None, props.DialogResult);
                Assert.True(props.Visible);
                Assert.Null(channel.Username);
                Assert.Null(channel.ServiceType);
            }
        }

        [Fact]
        public void StartingAStreamHandsOnTheSavedTarget()
        {
            var rtmp = new ChannelSettings { Username = "anna", Password = "pw", ServiceType = "rtmp", RtmpUrl = "rtmp://ingest.example/live", StreamName = "main?auth=k", Link = "https://cdn.example/m.m3u8" };
            var rtsp = new ChannelSettings { Username = "anna", Password = "pw", ServiceType = "rtsp", RtmpUrl = "rtsp://ingest.example/live", StreamName = "main?auth=k" };
            var srt = new ChannelSettings { Username = "anna", Password = "pw", ServiceType = "srt", RtmpUrl = "srt://ingest.example:19998/?streamid=#!::r=live/main,auth=k" };
            foreach (var channel in new[] { rtmp, rtsp, srt })
            {
                using (var props = new FennoVikProps { Channel = channel })
                {
                    var args = new StartStreamArgs();
                    Assert.True(props.StreamAuth.GetRtmp(args));
                    Assert.Equal(channel.RtmpUrl, args.RtmpUrl);
                    Assert.Equal(channel.StreamName, args.StreamName);
                    Assert.Equal(channel == rtsp ? null : "anna", props.StreamAuth.Username);
                    Assert.Equal("anna", channel.Username);
                    Assert.Equal("pw", channel.Password);
                }
            }
        }

        [Fact]
        public void PreinstalledChannelIsResetToDefaults()
        {
            var channel = new ChannelSettings { IsPreInstalled = true, Username = "old", Password = "old", ServiceType = "rtsp" };
            using (var props = new FennoVikProps { Channel = channel, ChannelDefaults2 = new ChannelSettings { ServiceType = "rtmp" } })
            {
                props.Show();
                Assert.Null(channel.Username);
                Assert.Equal("rtmp", channel.ServiceType);
                Assert.Equal("", Get<TextBox>(props, "txtUsername").Text);
                Assert.True(Get<RadioButton>(props, "rbRtmp").Checked);
            }
        }

        [Fact]
        public void VideoEncodingResetSetsBuffersFromMaxBitrate()
        {
            using (var props = Open(null))
            {
                Get<NumericUpDown>(props, "numMaxBitrate2").Value = 3000;
                decimal buffer = 0, buffer2 = 0;
                var timer = new Timer { Interval = 50 };
                timer.Tick += delegate
                {
                    foreach (Form form in Application.OpenForms)
                    {
                        var vec = form as SplitMediaLabs.Xsplit.AddinFramework.VideoEncodingConfig;
                        if (vec == null) continue;
                        timer.Stop();
                        Get<Button>(vec, "btnReset").PerformClick();
                        buffer = vec.numBuffer.Value;
                        buffer2 = vec.numBuffer2.Value;
                        vec.Close();
                        break;
                    }
                };
                timer.Start();
                Get<Button>(props, "btnConfigure").PerformClick();
                Assert.Equal(6000, buffer);
                Assert.Equal(6000, buffer2);
            }
        }
    }
}
