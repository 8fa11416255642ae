// A plain stand-in of the host's add-in SDK, written from the plug-in's calls; not the host's own code.
using System.Collections.Generic;

namespace SplitMediaLabs.StreamingSdk
{
    /// <summary>The settings the host saves for one output channel.</summary>
    public class ChannelSettings
    {
        public string Username { get; set; }
        public string Password { get; set; }
        public string StreamChannel { get; set; }
        public string Link { get; set; }
        public string RtmpUrl { get; set; }
        public string StreamName { get; set; }
        public string ServerUrl { get; set; }
        public string ServiceType { get; set; }
        public bool IsPreInstalled { get; set; }

        public void CopyFrom2(ChannelSettings other)
        {
            Username = other.Username;
            Password = other.Password;
            StreamChannel = other.StreamChannel;
            Link = other.Link;
            RtmpUrl = other.RtmpUrl;
            StreamName = other.StreamName;
            ServerUrl = other.ServerUrl;
            ServiceType = other.ServiceType;
        }
    }

    /// <summary>What the host streams to, filled by the channel's auth when a broadcast starts.</summary>
    public class StartStreamArgs
    {
        public string RtmpUrl { get; set; }
        public string StreamName { get; set; }
    }

    /// <summary>A service's sign-in and stream target for one channel.</summary>
    public class StreamAuth
    {
        public ChannelSettings Channel { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public string ShareLink { get; set; }

        public virtual bool CheckRtmp() { return true; }

        public virtual Dictionary<string, string> GetChannels() { return new Dictionary<string, string>(); }

        public virtual bool GetRtmp(out string rtmpUrl, out string streamName)
        {
            rtmpUrl = Channel.RtmpUrl;
            streamName = Channel.StreamName;
            return !string.IsNullOrEmpty(rtmpUrl);
        }

        public virtual bool GetRtmp(StartStreamArgs streamArgs)
        {
            string rtmpUrl, streamName;
            bool isValid = GetRtmp(out rtmpUrl, out streamName);
            streamArgs.RtmpUrl = rtmpUrl;
            streamArgs.StreamName = streamName;
            return isValid;
        }
    }
}
