/*
 * Adds a FennoVik settings dialog on top of the shared channel form: it signs in, lists live
 * channels and lets the user pick RTMP, RTSP or SRT. Credential edits go through
 * UsernameOrPasswordValidated, which flags a channel refetch when the sign-in changes.
 * FetchChannels2 refills the channel box and then replays the selection handler once. That handler
 * sets the transport buttons from the selected URL and hands off to rbRtsp_CheckedChanged for the
 * delay and bandwidth-test controls. SetChannelFromUi splits the chosen channel's pipe-joined link
 * into server URL, stream name and link, and fixes the service type.
 */
using System;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using XSplit.ControlLibrary;
using SplitMediaLabs.StreamingSdk;
using SplitMediaLabs.Xsplit.AddinFramework;

namespace FennoVik
{
    /// <summary>
    /// Settings dialog for a FennoVik channel: sign-in, live channel choice and the choice of RTMP,
    /// RTSP or SRT, layered on the shared channel properties form.
    /// </summary>
    public class FennoVikProps : ChannelPropsForm1
    {
        public static string ServiceName = "FennoVik";
        public static string MenuName = "FennoVik";
        public static Bitmap ServiceIcon = FennoVik.Properties.Resources.fennovik16x16;

        /// <summary>
        /// The same instance is assigned to base.StreamAuth; its Username and Password are what new
        /// input is compared against.
        /// </summary>
        private FennoVikAuth oauth;
        /// <summary>
        /// Kept from OnVideoEncodingConfigBeforeShowDialog so that OnAfterInitFields can reach the
        /// dialog's buffer fields.
        /// </summary>
        private VideoEncodingConfig custVec;
        private System.ComponentModel.IContainer components;

        public override Guid _serviceId
        {
            get
            {
                // A new Guid is built from the same constant on every call, so equal values are
                // returned each time.
                return new Guid("9591E538-7078-41FA-A958-327F8714F889");
            }
        }

        public FennoVikProps()
        {
            InitializeComponent();

            _serviceName = ServiceName;

            if (DesignMode) return;

            // The base handler is detached here because UsernameOrPasswordValidated, attached to
            // both text boxes in InitializeComponent, calls it itself after trimming.
            base.txtUsername.Validated -= txtUsername_Validated;

            base.StreamAuth = this.oauth = new FennoVikAuth(this);
        }

        protected override void FetchChannels2()
        {
            // If the box is empty, the stored channel name is used, so it can be reselected once
            // the list has been refilled.
            string prevStreamChannel = cboStreamChannel.Text;
            if (string.IsNullOrEmpty(prevStreamChannel))
                prevStreamChannel = cboStreamChannel.Text = Channel.StreamChannel;

            // Detached while the base refills the list, so the handler does not run for
            // intermediate selections.
            cboStreamChannel.SelectedIndexChanged -= cboStreamChannel_SelectedIndexChanged;

            try
            {
                base.FetchChannels2();
            }
            catch (ShowMessageException shx)
            {
                frmMessageBox.Show(shx.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            catch (Exception ex)
            {
                Utils.WriteToDebugView(ex.ToString());
                Utils.LogException(ex);
                // The return still runs the finally block, so the handler is reattached and the
                // selection restored even on failure.
                frmMessageBox.Show(string.Format(GetLocalizedText("msgInvalidCredentials"), ""), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            finally
            {
                cboStreamChannel.SelectedIndexChanged += cboStreamChannel_SelectedIndexChanged;
                cboStreamChannel.Text = prevStreamChannel;
                // Called once by hand to bring the transport buttons in line with the restored
                // selection; the handler ignores its arguments.
                cboStreamChannel_SelectedIndexChanged(null, null);
                // Restores RTSP for a channel saved as "rtsp" when no transport button is checked
                // after the refresh.
                if (rbRtsp.Enabled && !rbRtsp.Checked && !rbRtmp.Checked && Channel.ServiceType == "rtsp")
                {
                    rbRtsp.Checked = true;
                }
            }
        }

        // handle selected channel change
        private void cboStreamChannel_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The bound value is the channel URL; with no selection the buttons are left as they
            // are.
            var selectedUrl = cboStreamChannel.SelectedValue;
            if (selectedUrl == null) return;

            var isSrt = selectedUrl.ToString().StartsWith("srt://");

            if (isSrt)
            {
                //if srt, then select srt and leave rtsp RBs intact
                rbSrt.Checked = true;
                rbRtmp.Enabled = false;
                rbRtsp.Enabled = false;
            }
            else
            {
                // if rtmp/rtsp, then select rtmp or rtsp from previous selection 
                rbSrt.Checked = false;
                rbSrt.Enabled = false;
                rbRtmp.Enabled = true;
                rbRtsp.Enabled = true;

                // Keeps an existing RTMP/RTSP choice; only when neither is checked does the saved
                // service type decide, with RTMP as the fallback.
                if (!rbRtmp.Checked && !rbRtsp.Checked)
                {
                    if (Channel.ServiceType == "rtsp")
                        rbRtsp.Checked = true;
                    else
                        rbRtmp.Checked = true;
                }
            }

            // rbSrt has no CheckedChanged handler of its own, so the delay and bandwidth-test
            // state is refreshed here, once the buttons are set.
            rbRtsp_CheckedChanged(null, null);
        }

        private void rbRtsp_CheckedChanged(object sender, EventArgs e)
        {
            var isRtsp = this.rbRtsp.Checked;
            var isSrt = this.rbSrt.Checked;

            // disable stream delay and bwtest for rtsp and srt
            this.chkStreamDelay.Enabled = this.pnlBwTest.Enabled = this.lblTestBW.Enabled = !isSrt && !isRtsp;
            if (!this.chkStreamDelay.Enabled)
                this.chkStreamDelay.Checked = false;
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            // Detached so selection changes while the form tears down do not touch the radio
            // buttons.
            cboStreamChannel.SelectedIndexChanged -= cboStreamChannel_SelectedIndexChanged;
        }

        protected override bool OnBeforeValidate(bool isBwTesting)
        {
            string username = txtUsername.Text;
            if (string.IsNullOrEmpty(username))
            {
                // Warnings appear only during a bandwidth test; otherwise each failed check
                // returns false without a message.
                if (isBwTesting)
                    frmMessageBox.Show(GetLocalizedText("msgEmailEmpty"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            string password = txtPassword.Text;
            if (string.IsNullOrEmpty(password))
            {
                if (isBwTesting)
                    frmMessageBox.Show(GetLocalizedText("msgPasswordEmpty"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            if (cboStreamChannel.SelectedValue == null)
            {
                if (isBwTesting)
                    frmMessageBox.Show(string.Format(GetLocalizedText("StreamChannelIsEmpty"), MenuName), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                return false;
            }

            var streamChannelUrl = cboStreamChannel.SelectedValue.ToString();

            if (String.IsNullOrEmpty(streamChannelUrl))
            {
                if (isBwTesting)
                    frmMessageBox.Show(string.Format(GetLocalizedText("StreamChannelIsEmpty"), MenuName), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                return false;
            }

            return true;
        }

        protected override void SetChannelToUi()
        {
            // Set before the base call so the buttons already match the saved type when the base
            // fills the rest of the form. Null or any unknown type selects RTMP.
            if (Channel.ServiceType == "srt")
                rbSrt.Checked = true;
            else if (Channel.ServiceType == "rtsp")
                rbRtsp.Checked = true;
            else
                rbRtmp.Checked = true;

            base.SetChannelToUi();
        }

        protected override void SetChannelFromUi()
        {
            base.SetChannelFromUi();

            // The selected channel value arrives as "server|stream|link", for example "A|K|P".
            var compositeLink = this.Channel.Link;

            if (string.IsNullOrEmpty(compositeLink))
            {
                // something went wrong
                return;
            }

            var separators = new string[] { "|" };
            string[] components = compositeLink.Split(separators, StringSplitOptions.None);

            // For "A|K|P" this gives RtmpUrl A, StreamName K and Link P. With only "A", just
            // RtmpUrl changes, and parts after the third are ignored.
            Channel.RtmpUrl = components[0];
            if (components.Length > 1)
            {
                Channel.StreamName = components[1];
                if (components.Length > 2)
                    Channel.Link = components[2];
            }

            // Any URL starting with "srt" is stored as SRT without a stream name, whatever button
            // is checked.
            if (Channel.RtmpUrl.StartsWith("srt"))
            {
                Channel.ServiceType = "srt";
                Channel.StreamName = null;
            }
            else
            {
                var isRtsp = rbRtsp.Checked;
                if (isRtsp)
                {
                    Channel.RtmpUrl = Regex.Replace(Channel.RtmpUrl, @"^rtmps?", "rtsp");
                    Channel.ServiceType = "rtsp";
                }
                else
                {
                    Channel.ServiceType = "rtmp";
                }
            }

            // The server URL always mirrors the final RtmpUrl, including the RTSP rewrite.
            Channel.ServerUrl = Channel.RtmpUrl;
        }

        private void UsernameOrPasswordValidated(object sender, EventArgs e)
        {
            // The previous flag is restored rather than cleared, so a caller that had already set
            // it keeps it.
            var old = programmaticChange;
            programmaticChange = true;
            txtUsername.Text = txtUsername.Text.Trim();
            txtPassword.Text = txtPassword.Text.Trim();
            programmaticChange = old;

            // A refetch is flagged only when both fields are non-empty and differ from the
            // credentials the auth holds.
            if (txtUsername.Text.Length > 0 && (oauth.Username != txtUsername.Text || oauth.Password != txtPassword.Text))
            {
                // username changed, will need to refresh view.  The auth does that for us.
                if (txtUsername.Text.Length > 0 && txtPassword.Text.Length > 0)
                {
                    fetchChannels = true;
                }
            }

            base.txtUsername_Validated(sender, e);
        }

        protected override bool UseKbitAudioRate
        {
            get
            {
                return true;
            }
        }

        protected override void OnBeforeFixChannelSettings(bool isEditing)
        {
            base.OnBeforeFixChannelSettings(isEditing);
            // Preinstalled channels are reset to the defaults after the base has run.
            if (Channel != null && Channel.IsPreInstalled)
                Channel.CopyFrom2(ChannelDefaults2);
        }

        protected override void OnVideoEncodingConfigBeforeShowDialog(VideoEncodingConfig vec)
        {
            base.OnVideoEncodingConfigBeforeShowDialog(vec);
            //store for DoOnChangeSettings
            vec.AfterInitFields = OnAfterInitFields;
            custVec = vec;
        }

        void OnAfterInitFields(bool reset)
        {
            // Only on reset both buffer fields follow the max bitrate; for example, 6000 with a
            // multiplier of 2 gives 12000.
            if (reset && custVec != null)
                custVec.numBuffer.Value = custVec.numBuffer2.Value = numMaxBitrate2.Value * this.MaxBitrateToBufferSizeMultiplier;
        }

        protected override void Dispose(bool disposing)
        {
            if (this.pictureBox1.Image != null)
            {
                pictureBox1.Image.Dispose();
                pictureBox1.Image = null;
            }
            // These handlers and the auth reference are released before the base disposes the
            // shared controls.
            txtUsername.Validated -= UsernameOrPasswordValidated;
            txtPassword.Validated -= UsernameOrPasswordValidated;
            base.StreamAuth = null;

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.Windows.Forms.FlowLayoutPanel flpServiceType;
        private System.Windows.Forms.RadioButton rbRtmp;
        private System.Windows.Forms.RadioButton rbRtsp;
        /// <summary>
        /// Unlike rbRtsp, this button has no CheckedChanged handler, so the selection handler
        /// refreshes dependent controls for it.
        /// </summary>
        private System.Windows.Forms.RadioButton rbSrt;
        private System.Windows.Forms.Label lblServiceType;

        /// <summary>
        /// Adds the service-type row to the channel group, RTMP checked by default, and wires the
        /// validated and RTSP-change handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.flpServiceType = new System.Windows.Forms.FlowLayoutPanel();
            this.rbRtmp = new System.Windows.Forms.RadioButton();
            this.rbRtsp = new System.Windows.Forms.RadioButton();
            this.rbSrt = new System.Windows.Forms.RadioButton();
            this.lblServiceType = new System.Windows.Forms.Label();
            this.grpChannelCustom.SuspendLayout();
            this.grpChannel.SuspendLayout();
            this.grpVideoEncoding.SuspendLayout();
            this.grpAudioEncoding.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.pnlBwTest.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numMaxBitrate)).BeginInit();
            this.pnlNConfigure.SuspendLayout();
            this.pnlNExtra.SuspendLayout();
            this.pnlNBuffer.SuspendLayout();
            this.pnlNResolution.SuspendLayout();
            this.pnlNPreset.SuspendLayout();
            this.pnlNMaxKeyint.SuspendLayout();
            this.pnlNQuality.SuspendLayout();
            this.pnlStrictCBR.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMaxBitrate2)).BeginInit();
            this.flpStreamDelay.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numStreamDelay)).BeginInit();
            this.pnlNFPS.SuspendLayout();
            this.grpNetworkConnection.SuspendLayout();
            this.flpMultitrack.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbMultitrack)).BeginInit();
            this.flpServiceType.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpChannelCustom
            // 
            this.grpChannelCustom.Location = new System.Drawing.Point(71, 12);
            this.grpChannelCustom.Margin = new System.Windows.Forms.Padding(4);
            this.grpChannelCustom.Padding = new System.Windows.Forms.Padding(4);
            // 
            // cboFlashUserAgent2
            // 
            this.cboFlashUserAgent2.Margin = new System.Windows.Forms.Padding(2);
            // 
            // lblIngest
            // 
            this.lblIngest.Location = new System.Drawing.Point(536, 91);
            this.lblIngest.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            // 
            // cboIngest
            // 
            this.cboIngest.Location = new System.Drawing.Point(545, 95);
            this.cboIngest.Margin = new System.Windows.Forms.Padding(4);
            this.cboIngest.Size = new System.Drawing.Size(349, 21);
            // 
            // grpChannel
            // 
            this.grpChannel.Controls.Add(this.flpServiceType);
            this.grpChannel.Controls.Add(this.lblServiceType);
            this.grpChannel.Margin = new System.Windows.Forms.Padding(5);
            this.grpChannel.Padding = new System.Windows.Forms.Padding(5);
            this.grpChannel.Size = new System.Drawing.Size(519, 116);
            this.grpChannel.Controls.SetChildIndex(this.txtPassword, 0);
            this.grpChannel.Controls.SetChildIndex(this.lblIngest, 0);
            this.grpChannel.Controls.SetChildIndex(this.cboIngest, 0);
            this.grpChannel.Controls.SetChildIndex(this.txtUsername, 0);
            this.grpChannel.Controls.SetChildIndex(this.lblLiveUsername, 0);
            this.grpChannel.Controls.SetChildIndex(this.lblStreamChannel, 0);
            this.grpChannel.Controls.SetChildIndex(this.lblLivePassword, 0);
            this.grpChannel.Controls.SetChildIndex(this.cboStreamChannel, 0);
            this.grpChannel.Controls.SetChildIndex(this.pnlBwTest, 0);
            this.grpChannel.Controls.SetChildIndex(this.lblChannel, 0);
            this.grpChannel.Controls.SetChildIndex(this.lblServiceType, 0);
            this.grpChannel.Controls.SetChildIndex(this.flpServiceType, 0);
            // 
            // chkRecordStream
            // 
            this.chkRecordStream.Location = new System.Drawing.Point(68, 313);
            this.chkRecordStream.Margin = new System.Windows.Forms.Padding(5);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(515, 401);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(5);
            this.btnCancel.TabIndex = 11;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(434, 401);
            this.btnOK.Margin = new System.Windows.Forms.Padding(5);
            this.btnOK.TabIndex = 10;
            // 
            // lblStreamChannel
            // 
            this.lblStreamChannel.Size = new System.Drawing.Size(74, 21);
            // 
            // txtUsername
            // 
            this.txtUsername.Location = new System.Drawing.Point(79, 19);
            this.txtUsername.Size = new System.Drawing.Size(436, 20);
            this.txtUsername.Validated += new System.EventHandler(this.UsernameOrPasswordValidated);
            // 
            // lblLiveUsername
            // 
            this.lblLiveUsername.Size = new System.Drawing.Size(74, 20);
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(79, 42);
            this.txtPassword.Size = new System.Drawing.Size(436, 20);
            this.txtPassword.Validated += new System.EventHandler(this.UsernameOrPasswordValidated);
            // 
            // lblLivePassword
            // 
            this.lblLivePassword.Size = new System.Drawing.Size(74, 20);
            // 
            // cboStreamChannel
            // 
            this.cboStreamChannel.Location = new System.Drawing.Point(79, 65);
            this.cboStreamChannel.Margin = new System.Windows.Forms.Padding(5);
            this.cboStreamChannel.Size = new System.Drawing.Size(341, 21);
            // 
            // grpVideoEncoding
            // 
            this.grpVideoEncoding.Location = new System.Drawing.Point(71, 134);
            this.grpVideoEncoding.Margin = new System.Windows.Forms.Padding(5);
            this.grpVideoEncoding.Padding = new System.Windows.Forms.Padding(5);
            // 
            // grpAudioEncoding
            // 
            this.grpAudioEncoding.Location = new System.Drawing.Point(71, 210);
            this.grpAudioEncoding.Margin = new System.Windows.Forms.Padding(5);
            this.grpAudioEncoding.Padding = new System.Windows.Forms.Padding(5);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::FennoVik.Properties.Resources.fennovik50x50;
            this.pictureBox1.Location = new System.Drawing.Point(10, 10);
            this.pictureBox1.Margin = new System.Windows.Forms.Padding(0);
            this.pictureBox1.Size = new System.Drawing.Size(50, 50);
            // 
            // lnkSignUpHere
            // 
            this.lnkSignUpHere.LinkArea = new System.Windows.Forms.LinkArea(0, 34);
            this.lnkSignUpHere.Location = new System.Drawing.Point(70, 377);
            this.lnkSignUpHere.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.lnkSignUpHere.Size = new System.Drawing.Size(187, 13);
            this.lnkSignUpHere.Tag = "https://signup.example/g54u6e";
            this.lnkSignUpHere.Text = "No FennoVik account? Sign up here.";
            // 
            // pnlBwTest
            // 
            this.pnlBwTest.Location = new System.Drawing.Point(423, 65);
            this.pnlBwTest.Size = new System.Drawing.Size(92, 21);
            this.pnlBwTest.TabIndex = 6;
            // 
            // lblTestBW
            // 
            this.lblTestBW.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblTestBW.Size = new System.Drawing.Size(92, 21);
            // 
            // txtnumBitrate
            // 
            this.txtnumBitrate.Margin = new System.Windows.Forms.Padding(4);
            // 
            // cboMode
            // 
            this.cboMode.Margin = new System.Windows.Forms.Padding(2);
            // 
            // cboAudioCodec
            // 
            this.cboAudioCodec.Margin = new System.Windows.Forms.Padding(2);
            // 
            // cboAudioBitrate
            // 
            this.cboAudioBitrate.Margin = new System.Windows.Forms.Padding(2);
            // 
            // cboAudioFormat
            // 
            this.cboAudioFormat.Margin = new System.Windows.Forms.Padding(2);
            // 
            // pnlMainBorder
            // 
            this.pnlMainBorder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlMainBorder.Margin = new System.Windows.Forms.Padding(5);
            this.pnlMainBorder.Size = new System.Drawing.Size(525, 297);
            // 
            // numMaxBitrate
            // 
            this.numMaxBitrate.Margin = new System.Windows.Forms.Padding(5);
            // 
            // lblVersion
            // 
            this.lblVersion.Location = new System.Drawing.Point(478, 313);
            this.lblVersion.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            // 
            // numMaxBitrate2
            // 
            this.numMaxBitrate2.Margin = new System.Windows.Forms.Padding(5);
            // 
            // cboCodec1
            // 
            this.cboCodec1.Margin = new System.Windows.Forms.Padding(2);
            // 
            // flpStreamDelay
            // 
            this.flpStreamDelay.Location = new System.Drawing.Point(65, 352);
            this.flpStreamDelay.Margin = new System.Windows.Forms.Padding(5);
            // 
            // grpNetworkConnection
            // 
            this.grpNetworkConnection.Location = new System.Drawing.Point(71, 259);
            this.grpNetworkConnection.Margin = new System.Windows.Forms.Padding(5);
            this.grpNetworkConnection.Padding = new System.Windows.Forms.Padding(5);
            // 
            // cboAdapter
            // 
            this.cboAdapter.Margin = new System.Windows.Forms.Padding(2);
            // 
            // btnDelete
            // 
            this.btnDeleteChannel.Location = new System.Drawing.Point(70, 405);
            this.btnDeleteChannel.Margin = new System.Windows.Forms.Padding(2);
            this.btnDeleteChannel.TabIndex = 9;
            // 
            // flpMultitrack
            // 
            this.flpMultitrack.Location = new System.Drawing.Point(87, 334);
            // 
            // flpServiceType
            // 
            this.flpServiceType.AutoSize = true;
            this.flpServiceType.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flpServiceType.Controls.Add(this.rbRtmp);
            this.flpServiceType.Controls.Add(this.rbRtsp);
            this.flpServiceType.Controls.Add(this.rbSrt);
            this.flpServiceType.Location = new System.Drawing.Point(79, 89);
            this.flpServiceType.Margin = new System.Windows.Forms.Padding(0);
            this.flpServiceType.Name = "flpServiceType";
            this.flpServiceType.Size = new System.Drawing.Size(245, 23);
            this.flpServiceType.TabIndex = 8;
            // 
            // rbRtmp
            // 
            this.rbRtmp.AutoSize = true;
            this.rbRtmp.Checked = true;
            this.rbRtmp.Location = new System.Drawing.Point(3, 3);
            this.rbRtmp.Name = "rbRtmp";
            this.rbRtmp.Padding = new System.Windows.Forms.Padding(0, 0, 20, 0);
            this.rbRtmp.Size = new System.Drawing.Size(76, 17);
            this.rbRtmp.TabIndex = 0;
            this.rbRtmp.TabStop = true;
            this.rbRtmp.Text = "RTMP";
            this.rbRtmp.UseVisualStyleBackColor = true;
            // 
            // rbRtsp
            // 
            this.rbRtsp.AutoSize = true;
            this.rbRtsp.Location = new System.Drawing.Point(85, 3);
            this.rbRtsp.Name = "rbRtsp";
            this.rbRtsp.Padding = new System.Windows.Forms.Padding(0, 0, 25, 0);
            this.rbRtsp.Size = new System.Drawing.Size(79, 17);
            this.rbRtsp.TabIndex = 1;
            this.rbRtsp.Text = "RTSP";
            this.rbRtsp.UseVisualStyleBackColor = true;
            this.rbRtsp.CheckedChanged += new System.EventHandler(this.rbRtsp_CheckedChanged);
            // 
            // rbSrt
            // 
            this.rbSrt.AutoSize = true;
            this.rbSrt.Location = new System.Drawing.Point(170, 3);
            this.rbSrt.Name = "rbSrt";
            this.rbSrt.Padding = new System.Windows.Forms.Padding(0, 0, 25, 0);
            this.rbSrt.Size = new System.Drawing.Size(72, 17);
            this.rbSrt.TabIndex = 2;
            this.rbSrt.Text = "SRT";
            this.rbSrt.UseVisualStyleBackColor = true;
            // 
            // lblServiceType
            // 
            this.lblServiceType.BackColor = System.Drawing.Color.Black;
            this.lblServiceType.ForeColor = System.Drawing.Color.White;
            this.lblServiceType.Location = new System.Drawing.Point(5, 89);
            this.lblServiceType.Name = "lblServiceType";
            this.lblServiceType.Size = new System.Drawing.Size(74, 20);
            this.lblServiceType.TabIndex = 7;
            this.lblServiceType.Text = "Service Type:";
            this.lblServiceType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // FennoVikProps
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(602, 445);
            this.Location = new System.Drawing.Point(0, 0);
            this.Margin = new System.Windows.Forms.Padding(5);
            this.Name = "FennoVikProps";
            this.RequiresLogin = true;
            this.SelectFlashUserAgent = false;
            this.SignUpLinkText = "No FennoVik account? Sign up here.";
            this.SignUpLinkUrl = "https://signup.example/g54u6e";
            this.Text = "FennoVik Properties";
            this.grpChannelCustom.ResumeLayout(false);
            this.grpChannelCustom.PerformLayout();
            this.grpChannel.ResumeLayout(false);
            this.grpChannel.PerformLayout();
            this.grpVideoEncoding.ResumeLayout(false);
            this.grpVideoEncoding.PerformLayout();
            this.grpAudioEncoding.ResumeLayout(false);
            this.grpAudioEncoding.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.pnlBwTest.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numMaxBitrate)).EndInit();
            this.pnlNConfigure.ResumeLayout(false);
            this.pnlNExtra.ResumeLayout(false);
            this.pnlNExtra.PerformLayout();
            this.pnlNBuffer.ResumeLayout(false);
            this.pnlNBuffer.PerformLayout();
            this.pnlNResolution.ResumeLayout(false);
            this.pnlNResolution.PerformLayout();
            this.pnlNPreset.ResumeLayout(false);
            this.pnlNPreset.PerformLayout();
            this.pnlNMaxKeyint.ResumeLayout(false);
            this.pnlNMaxKeyint.PerformLayout();
            this.pnlNQuality.ResumeLayout(false);
            this.pnlNQuality.PerformLayout();
            this.pnlStrictCBR.ResumeLayout(false);
            this.pnlStrictCBR.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMaxBitrate2)).EndInit();
            this.flpStreamDelay.ResumeLayout(false);
            this.flpStreamDelay.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numStreamDelay)).EndInit();
            this.pnlNFPS.ResumeLayout(false);
            this.pnlNFPS.PerformLayout();
            this.grpNetworkConnection.ResumeLayout(false);
            this.grpNetworkConnection.PerformLayout();
            this.flpMultitrack.ResumeLayout(false);
            this.flpMultitrack.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbMultitrack)).EndInit();
            this.flpServiceType.ResumeLayout(false);
            this.flpServiceType.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
