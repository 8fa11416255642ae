// The start: does the host's part and no more. It opens the plug-in's dialog for a channel and, on OK,
// asks the dialog's auth for the stream target as the host does when a broadcast starts; then it opens
// the dialog again for the same channel, as the host does when the channel is edited. Cancel ends it.
using System;
using System.Windows.Forms;
using FennoVik;
using SplitMediaLabs.StreamingSdk;

static class Program
{
    [STAThread]
    static void Main()
    {
        var channel = new ChannelSettings();
        while (true)
        {
            using (var props = new FennoVikProps { Channel = channel })
            {
                if (props.ShowDialog() != DialogResult.OK) return;
                Console.WriteLine($"Saved: ServiceType={channel.ServiceType} RtmpUrl={channel.RtmpUrl} StreamName={channel.StreamName} Link={channel.Link}");
                var args = new StartStreamArgs();
                bool isValid = props.StreamAuth.GetRtmp(args);
                Console.WriteLine($"Stream target: {args.RtmpUrl} StreamName={args.StreamName} Success={isValid}");
            }
        }
    }
}
