/*
 * Plain field classes that the CDN API's JSON responses are deserialized into, plus a request
 * shape. The auth class reads TokenJson.token, AccountJson.status and name, and LiveJson name,
 * type, active, streams and settings.
 */
using System.Collections.Generic;

namespace FennoVik {

	public class ErrorJson {
		public string status;
		public string message;
		public string description;
	}
	
	public class ChannelJson: ErrorJson {
		public string url;
		public string alias;
		public string name;
	}
	
	/// <summary>
	/// token is sent as the CDN-AUTH-TOKEN header on later requests.
	/// </summary>
	public class TokenJson {
		public int status;
		public int person_id;
		public string token;
		public int lifetime;
	}
	
	public class AccountJson {
		public string status;
		public string utoken; // User token
		public string uid;
		public string name;
	}
	public class LiveJson {
		public string id;
		public string name;
		public string type; // "SRT-publish", "RTMP-publish"
		public bool active;
		/// <summary>
		/// Only the first value of each map is read, and it is cast to Dictionary&lt;string,
		/// object&gt; holding the listed keys.
		/// </summary>
		public IDictionary<string, object> streams; // stream_name, password
		public IDictionary<string, object> settings; // application, master_stream, domain, primary, pub_protocol, dist_protocol
		public ResourcesJson resources;
		public int creation_ts;
		public string description;
		public string creation_source;
		public CacheJson cache;
		public string cdn_domain;
	}
	public class LiveRequestJson {
		public string name;
		public IDictionary<string, object> streams;
		/// <summary>
		/// Defaults to RTMP publishing unless the caller sets another type.
		/// </summary>
		public string type = "RTMP-publish";
	}
	public class LiveResponseJson {
		public string status;
		public string task_id;
		public string resource_id;
		public string cdn_domain;
	}
	public class RtmpPublishJson {
		public string backup;
		public string domain;
		public string primary;
		public string application;
		public string pub_protocol; // Publication Ingest Protocol
		public string dist_protocol; // Distribution Protocol
		public string master_stream;
		public string transcode_profile;
	}
	public class ResourcesJson {
		public string http;
	}
	public class CacheJson {
		public bool live;
		public bool consider_args;
	}
}
