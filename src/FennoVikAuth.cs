/*
 * Signs in to a CDN API with the channel's username and password and turns its active live
 * resources into a map from name to a "publish URL|stream name|share link" string. GetChannels
 * fetches a token, then the account list, then the first account's lives, and each request needs
 * the previous result. Each result is kept in a field, so later calls skip requests already
 * answered. Changed credentials, or an empty or inactive result, clear those fields so the next
 * call fetches again. The GetRtmp overloads read the URL, stream name and link back from Channel.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SplitMediaLabs.StreamingSdk;
using SplitMediaLabs.Xsplit.AddinFramework;

namespace FennoVik {
	public class FennoVikAuth : StreamAuth {
		/// <summary>
		/// Supplies the localized message templates used for every error shown to the user.
		/// </summary>
		private ChannelProps mParent;
		/// <summary>
		/// Set by the StartStreamArgs overload of GetRtmp to its result.
		/// </summary>
		private bool isRtmpValid = false;
		/// <summary>
		/// Username and password joined by a bar, compared on each GetChannels call to detect
		/// changed credentials.
		/// </summary>
		private string tokenCreds;
		private TokenJson token;
		private List<AccountJson> accounts;
		private AccountJson account;
		private List<LiveJson> lives;
		public FennoVikAuth(ChannelProps parent) {
			mParent = parent;
		}
		~FennoVikAuth() { mParent = null; }
		public void Dispose() { mParent = null; }
		public override bool CheckRtmp() { return true; }

		/// <summary>
		/// Every failure is raised as a ShowMessageException; an empty map comes back only when the
		/// username or password is missing.
		/// </summary>
		public override Dictionary<string, string> GetChannels() {
			Dictionary<string, string> channels = new Dictionary<string, string>();
			if (string.IsNullOrEmpty(Channel.Username) || string.IsNullOrEmpty(Channel.Password)) return channels;
			string newTokenCreds = $"{Channel.Username}|{Channel.Password}";
			if (string.IsNullOrEmpty(tokenCreds)) tokenCreds = newTokenCreds;
			else if (tokenCreds != newTokenCreds) { tokenCreds = newTokenCreds; token = null; accounts = null; account = null; lives = null; } // credentials changed - reload everything
			Exception e = null;
			string r;
			// e comes back through ref; when it is not null, its message is placed in the
			// localized template between blank lines.
			if (token == null) {
				// Credentials are sent form-encoded, each value escaped.
				r = Utils.GenerateHttpWebRequestResponse(Urls.Token, $"username={Uri.EscapeDataString(Channel.Username)}&password={Uri.EscapeDataString(Channel.Password)}", "POST", ref e);
				if (e != null) throw new ShowMessageException(string.Format(mParent.GetLocalizedText("msgInvalidCredentials"), Environment.NewLine + Environment.NewLine + e.Message + Environment.NewLine + Environment.NewLine));
				if (string.IsNullOrEmpty(r)) throw new ShowMessageException(mParent.GetLocalizedText("msgTokenApiResultIsEmpty"));
				try { token = Utils.FromJson<TokenJson>(r); }
				catch (Exception ex) { throw new ShowMessageException(string.Format(mParent.GetLocalizedText("msgTokenApiResultJsonError"), Environment.NewLine + Environment.NewLine + ex.Message + Environment.NewLine + Environment.NewLine)); }
			}

			if (accounts == null) {
				// The token from the first step goes in the CDN-AUTH-TOKEN header; this request
				// and the lives request use GET with no body.
				r = Utils.GenerateHttpWebRequestResponse(Urls.Accounts, null, "GET", null, null, new Dictionary<string, string>{{ "CDN-AUTH-TOKEN", token.token }}, ref e, false);
				if (e != null) throw new ShowMessageException(string.Format(mParent.GetLocalizedText("msgAccountsApiError"), Environment.NewLine + Environment.NewLine + e.Message + Environment.NewLine + Environment.NewLine));
				if (string.IsNullOrEmpty(r)) throw new ShowMessageException(mParent.GetLocalizedText("msgAccountsApiResultIsEmpty"));
				try { accounts = Utils.FromJson<List<AccountJson>>(r); }
				catch (Exception ex) { throw new ShowMessageException(string.Format(mParent.GetLocalizedText("msgAccountsApiResultJsonError"), Environment.NewLine + Environment.NewLine + ex.Message + Environment.NewLine + Environment.NewLine)); }
			}
			// Clearing accounts before throwing makes the next call ask the API again instead of
			// reusing the empty list.
			if (accounts.Count == 0) { accounts = null; throw new ShowMessageException(mParent.GetLocalizedText("msgAccountsApiResultIsEmpty")); }
			account = accounts[0]; // first account is used
			// An inactive account also clears the list, so a later call can pick up a status
			// change.
			if (account.status != "active") { accounts = null; throw new ShowMessageException(string.Format(mParent.GetLocalizedText("msgAccountIsNotActive"), account.name)); }
			// Both null and an empty cached list trigger a fresh request.
			if (lives == null || lives.Count == 0) {
				// The account name replaces the {account_name} placeholder to form the lives URL.
				r = Utils.GenerateHttpWebRequestResponse(Urls.LivesTemplate.Replace("{account_name}", account.name), null, "GET", null, null, new Dictionary<string, string> { { "CDN-AUTH-TOKEN", token.token } }, ref e, false);
				if (e != null) throw new ShowMessageException(string.Format(mParent.GetLocalizedText("msgLivesApiError"), Environment.NewLine + Environment.NewLine + e.Message + Environment.NewLine + Environment.NewLine));
				if (string.IsNullOrEmpty(r)) throw new ShowMessageException(mParent.GetLocalizedText("msgLivessApiResultIsEmpty"));
				try { lives = Utils.FromJson<List<LiveJson>>(r); }
				catch (Exception ex) { throw new ShowMessageException(string.Format(mParent.GetLocalizedText("msgLivessApiResultJsonError"), Environment.NewLine + Environment.NewLine + ex.Message + Environment.NewLine + Environment.NewLine)); }
			}
			if (lives.Count == 0) { lives = null; throw new ShowMessageException(mParent.GetLocalizedText("msgLivessApiResultIsEmpty")); }
			foreach (LiveJson live in lives) {
				if (!live.active) continue;
				Dictionary<string, object> firstStream = new Dictionary<string, object>(); // stream_name, password
				foreach (var stream in live.streams) { firstStream = stream.Value as Dictionary<string, object>; break; } // only the first entry is taken
				Dictionary<string, object> firstSettings = new Dictionary<string, object>(); // application, master_stream, dist_protocol, domain, pub_protocol, primary
				foreach (var settings in live.settings) { firstSettings = settings.Value as Dictionary<string, object>; break; } // only the first entry is taken
				var liveApplication = firstSettings["application"];
				string rtmpPublish = firstStream["stream_name"] as string;
				string shareLink = string.Format("{0}://{1}/{2}/{3}/playlist.m3u8", firstSettings["dist_protocol"], firstSettings["domain"], liveApplication, firstSettings["master_stream"]);
				if (live.type == "SRT-publish") channels.Add(live.name, string.Format("{0}|{1}|{2}", string.Format("{0}://{1}:19998/?streamid=#!::r={2}/{3},auth={4}", firstSettings["pub_protocol"], firstSettings["primary"], liveApplication, rtmpPublish, firstStream["password"]), rtmpPublish, shareLink)); // SRT
				else channels.Add(live.name, string.Format("{0}|{1}|{2}", string.Format("{0}://{1}/{2}", firstSettings["pub_protocol"], firstSettings["primary"], liveApplication), $"{rtmpPublish}?auth={firstStream["password"] as string}", shareLink)); // RTMP
			}
			// Lives exist but none of them is active.
			if (channels.Count == 0) throw new ShowMessageException(mParent.GetLocalizedText("msgLivesHasNoActive"));
			return channels;
		}
		
		/// <summary>
		/// Reports success only when the URL is non-empty, and so is the stream name unless the URL is
		/// SRT, which carries everything; the share link is set either way.
		/// </summary>
		public override bool GetRtmp(out string rtmpUrl, out string streamName) {
			streamName = Channel.StreamName;
			rtmpUrl = Channel.RtmpUrl;
			ShareLink = Channel.Link;
			return !string.IsNullOrEmpty(rtmpUrl) && (!string.IsNullOrEmpty(streamName) || rtmpUrl.StartsWith("srt"));
		}
		
		/// <summary>
		/// Fills streamArgs after the base call and records the validity check in isRtmpValid.
		/// </summary>
		public override bool GetRtmp(StartStreamArgs streamArgs) {
			base.GetRtmp(streamArgs);
			// For the "rtsp" service type, the auth hands on no credentials; the channel keeps its own.
			if (!string.IsNullOrEmpty(Channel.Username) && !string.IsNullOrEmpty(Channel.Username)) { if (Channel.ServiceType == "rtsp") Username = Password = null; else { Username = Channel.Username; Password = Channel.Password; } } // RTSP needs no credentials
			streamArgs.RtmpUrl = Channel.RtmpUrl;
			streamArgs.StreamName = Channel.StreamName;
			// The out values are discarded; the call runs for its result and for setting
			// ShareLink.
			return isRtmpValid = GetRtmp(out _, out _);
		}
	}
}
