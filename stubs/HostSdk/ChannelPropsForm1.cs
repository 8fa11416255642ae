// A plain stand-in of the host's add-in SDK, written from the plug-in's calls; not the host's own code.
// It shows the host's shared channel form and calls the plug-in's overrides where the host does.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using SplitMediaLabs.StreamingSdk;

namespace SplitMediaLabs.Xsplit.AddinFramework
{
    public class ChannelProps : Form
    {
        /// <summary>The plug-in's own text for the key, from its Properties.Resources.</summary>
        public string GetLocalizedText(string key)
        {
            return new ResourceManager(GetType().Namespace + ".Properties.Resources", GetType().Assembly).GetString(key);
        }
    }

    /// <summary>The host's shared channel form, on which a service's dialog is built.</summary>
    public class ChannelPropsForm1 : ChannelProps
    {
        protected GroupBox grpChannelCustom = new GroupBox { Size = new Size(525, 122) };
        protected GroupBox grpChannel = new GroupBox { Location = new Point(3, 3) };
        protected GroupBox grpVideoEncoding = new GroupBox { Text = "Video encoding", Size = new Size(519, 72) };
        protected GroupBox grpAudioEncoding = new GroupBox { Text = "Audio encoding", Size = new Size(519, 45) };
        protected GroupBox grpNetworkConnection = new GroupBox { Text = "Network", Size = new Size(519, 50) };
        protected Label lblChannel = new Label { Text = "Channel", Location = new Point(5, 0), AutoSize = true };
        protected Label lblLiveUsername = new Label { Text = "Email:", Location = new Point(5, 19) };
        protected Label lblLivePassword = new Label { Text = "Password:", Location = new Point(5, 42) };
        protected Label lblStreamChannel = new Label { Text = "Channel:", Location = new Point(5, 65) };
        protected Label lblIngest = new Label { Text = "Ingest:" };
        protected Label lblTestBW = new Label { Text = "Test bandwidth", Dock = DockStyle.Fill };
        protected Label lblVersion = new Label { Text = "1.0", AutoSize = true };
        protected TextBox txtUsername = new TextBox();
        protected TextBox txtPassword = new TextBox { UseSystemPasswordChar = true };
        protected TextBox txtnumBitrate = new TextBox();
        protected ComboBox cboStreamChannel = new ComboBox();
        protected ComboBox cboIngest = new ComboBox(), cboFlashUserAgent2 = new ComboBox(), cboMode = new ComboBox();
        protected ComboBox cboCodec1 = new ComboBox { Location = new Point(10, 20) };
        protected ComboBox cboAudioCodec = new ComboBox { Location = new Point(10, 17) };
        protected ComboBox cboAudioBitrate = new ComboBox { Location = new Point(150, 17) };
        protected ComboBox cboAudioFormat = new ComboBox { Location = new Point(290, 17) };
        protected ComboBox cboAdapter = new ComboBox { Location = new Point(10, 20) };
        protected Panel pnlBwTest = new Panel(), pnlMainBorder = new Panel();
        protected Panel pnlNConfigure = new Panel { Location = new Point(290, 16), Size = new Size(120, 30) };
        protected Panel pnlNExtra = new Panel(), pnlNBuffer = new Panel(), pnlNResolution = new Panel(), pnlNPreset = new Panel();
        protected Panel pnlNMaxKeyint = new Panel(), pnlNQuality = new Panel(), pnlStrictCBR = new Panel(), pnlNFPS = new Panel();
        protected FlowLayoutPanel flpStreamDelay = new FlowLayoutPanel { AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink };
        protected FlowLayoutPanel flpMultitrack = new FlowLayoutPanel();
        protected CheckBox chkStreamDelay = new CheckBox { Text = "Stream delay (s)", AutoSize = true };
        protected CheckBox chkRecordStream = new CheckBox { Text = "Record stream", AutoSize = true };
        protected NumericUpDown numStreamDelay = new NumericUpDown(), numMaxBitrate = new NumericUpDown();
        protected NumericUpDown numMaxBitrate2 = new NumericUpDown { Location = new Point(150, 20), Maximum = 100000, Value = 2500 };
        protected PictureBox pictureBox1 = new PictureBox(), pictureBox2 = new PictureBox(), pbMultitrack = new PictureBox();
        protected LinkLabel lnkSignUpHere = new LinkLabel { AutoSize = true };
        protected Button btnOK = new Button { Text = "OK" };
        protected Button btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
        protected Button btnDeleteChannel = new Button { Text = "Delete" };
        protected Button btnConfigure = new Button { Text = "Configure", Dock = DockStyle.Fill };
        private ChannelSettings channel;

        protected string _serviceName;
        protected bool fetchChannels;
        protected bool programmaticChange;

        public ChannelPropsForm1()
        {
            grpChannelCustom.Controls.Add(grpChannel);
            grpChannel.Controls.AddRange(new Control[] { lblChannel, lblLiveUsername, txtUsername, lblLivePassword, txtPassword, lblStreamChannel, cboStreamChannel, pnlBwTest, lblIngest, cboIngest });
            pnlBwTest.Controls.Add(lblTestBW);
            pnlNConfigure.Controls.Add(btnConfigure);
            grpVideoEncoding.Controls.AddRange(new Control[] { cboCodec1, numMaxBitrate2, pnlNConfigure });
            grpAudioEncoding.Controls.AddRange(new Control[] { cboAudioCodec, cboAudioBitrate, cboAudioFormat });
            grpNetworkConnection.Controls.Add(cboAdapter);
            flpStreamDelay.Controls.AddRange(new Control[] { chkStreamDelay, numStreamDelay });
            Controls.AddRange(new Control[] { pictureBox1, grpChannelCustom, grpVideoEncoding, grpAudioEncoding, grpNetworkConnection, chkRecordStream, lblVersion, flpStreamDelay, lnkSignUpHere, btnDeleteChannel, btnOK, btnCancel });
            CancelButton = btnCancel;

            txtUsername.Validated += txtUsername_Validated;
            btnOK.Click += delegate
            {
                if (!OnBeforeValidate(false)) return;
                SetChannelFromUi();
                DialogResult = DialogResult.OK;
            };
            // The bandwidth test itself is the host's and is not rebuilt here.
            lblTestBW.Click += delegate { OnBeforeValidate(true); };
            btnConfigure.Click += delegate
            {
                using (var vec = new VideoEncodingConfig())
                {
                    OnVideoEncodingConfigBeforeShowDialog(vec);
                    vec.ShowDialog(this);
                }
            };
        }

        public virtual Guid _serviceId { get { return Guid.Empty; } }

        /// <summary>The channel being edited; the form's auth works on the same channel.</summary>
        public ChannelSettings Channel
        {
            get { return channel; }
            set
            {
                channel = value;
                if (StreamAuth != null) StreamAuth.Channel = value;
            }
        }

        public ChannelSettings ChannelDefaults2 { get; set; } = new ChannelSettings();
        public StreamAuth StreamAuth { get; set; }
        public bool RequiresLogin { get; set; }
        public bool SelectFlashUserAgent { get; set; }
        public string SignUpLinkText { get; set; }
        public string SignUpLinkUrl { get; set; }
        protected int MaxBitrateToBufferSizeMultiplier { get { return 2; } }
        protected virtual bool UseKbitAudioRate { get { return false; } }

        protected override void OnLoad(EventArgs e)
        {
            OnBeforeFixChannelSettings(Channel != null);
            SetChannelToUi();
            base.OnLoad(e);
        }

        /// <summary>A new channel starts from the service defaults.</summary>
        protected virtual void OnBeforeFixChannelSettings(bool isEditing)
        {
            if (isEditing) return;
            Channel = new ChannelSettings();
            Channel.CopyFrom2(ChannelDefaults2);
        }

        protected virtual void SetChannelToUi()
        {
            txtUsername.Text = Channel.Username;
            txtPassword.Text = Channel.Password;
            if (!string.IsNullOrEmpty(Channel.Username) && !string.IsNullOrEmpty(Channel.Password))
                FetchChannels2();
        }

        protected virtual void SetChannelFromUi()
        {
            Channel.Username = txtUsername.Text;
            Channel.Password = txtPassword.Text;
            Channel.StreamChannel = cboStreamChannel.Text;
            Channel.Link = cboStreamChannel.SelectedValue as string;
        }

        protected void txtUsername_Validated(object sender, EventArgs e)
        {
            if (!fetchChannels || programmaticChange) return;
            fetchChannels = false;
            FetchChannels2();
        }

        /// <summary>Lists the auth's channels: the name is shown, "publishUrl|streamName|shareLink" is the value.</summary>
        protected virtual void FetchChannels2()
        {
            Channel.Username = StreamAuth.Username = txtUsername.Text;
            Channel.Password = StreamAuth.Password = txtPassword.Text;
            var channels = new List<KeyValuePair<string, string>>(StreamAuth.GetChannels());
            cboStreamChannel.DisplayMember = "Key";
            cboStreamChannel.ValueMember = "Value";
            cboStreamChannel.DataSource = channels;
        }

        protected virtual bool OnBeforeValidate(bool isBwTesting) { return true; }

        protected virtual void OnVideoEncodingConfigBeforeShowDialog(VideoEncodingConfig vec) { }
    }

    /// <summary>The host's video encoding dialog, reduced to its buffer sizes.</summary>
    public class VideoEncodingConfig : Form
    {
        public NumericUpDown numBuffer = new NumericUpDown { Location = new Point(10, 10), Maximum = 1000000 };
        public NumericUpDown numBuffer2 = new NumericUpDown { Location = new Point(10, 40), Maximum = 1000000 };
        public Action<bool> AfterInitFields;
        private Button btnReset = new Button { Text = "Reset", Location = new Point(10, 70) };

        public VideoEncodingConfig()
        {
            Text = "Video encoding";
            Controls.AddRange(new Control[] { numBuffer, numBuffer2, btnReset });
            btnReset.Click += delegate { AfterInitFields?.Invoke(true); };
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            AfterInitFields?.Invoke(false);
        }
    }
}

namespace XSplit.ControlLibrary
{
    public static class frmMessageBox
    {
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(text, caption, buttons, icon);
        }
    }
}
