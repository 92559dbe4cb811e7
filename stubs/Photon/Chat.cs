// Stand-in for Photon Chat (a chat server: not rebuilt). The channels are shared by every ChatClient in this
// process; a message goes to each subscriber of its channel, the sender included. Callbacks come in Service().
using System;
using System.Collections.Generic;
using System.Linq;

namespace ExitGames.Client.Photon.Chat
{
	public class AuthenticationValues
	{
		public string UserId;
		public AuthenticationValues(string userId) { UserId = userId; }
	}

	/// <summary>
	/// This stub's listener declares only three callbacks, while Photon Chat's IChatClientListener
	/// also has others such as OnDisconnected and OnPrivateMessage; Disconnect here reports nothing
	/// back.
	/// </summary>
	public interface IChatClientListener
	{
		void OnConnected();
		void OnSubscribed(string[] channels, bool[] results);
		void OnGetMessages(string channelName, string[] senders, object[] messages);
	}

	public class ChatChannel
	{
		public readonly string Name;
		public readonly List<string> Senders = new List<string>();
		public readonly List<object> Messages = new List<object>();
		internal readonly List<ChatClient> subscribers = new List<ChatClient>();
		internal ChatChannel(string name) { Name = name; }

		/// <summary>"sender: message", a line each.</summary>
		public string ToStringMessages()
		{
			return string.Join("\n", Senders.Select((s, i) => s + ": " + Messages[i]));
		}
	}

	public class ChatClient
	{
		static readonly Dictionary<string, ChatChannel> channels = new Dictionary<string, ChatChannel>();
		readonly IChatClientListener listener;
		readonly Queue<Action> incoming = new Queue<Action>();
		string userId;
		bool connected;

		static ChatClient() { UnityEngine.Engine.resetters += () => channels.Clear(); }
		public ChatClient(IChatClientListener listener) { this.listener = listener; }

		public bool Connect(string appId, string appVersion, AuthenticationValues authValues)
		{
			if (string.IsNullOrEmpty(appId)) return false;
			userId = authValues.UserId;
			incoming.Enqueue(() => { connected = true; listener.OnConnected(); });
			return true;
		}

		/// <summary>Delivers what has come in since the last call.</summary>
		public void Service()
		{
			while (incoming.Count > 0) incoming.Dequeue()();
		}

		public bool Subscribe(string[] channelNames)
		{
			if (!connected) return false;
			foreach (string name in channelNames)
			{
				ChatChannel c;
				if (!channels.TryGetValue(name, out c)) channels[name] = c = new ChatChannel(name);
				if (!c.subscribers.Contains(this)) c.subscribers.Add(this);
			}
			incoming.Enqueue(() => listener.OnSubscribed(channelNames, channelNames.Select(n => true).ToArray()));
			return true;
		}

		public bool PublishMessage(string channelName, object message)
		{
			ChatChannel c;
			if (!connected || !TryGetChannel(channelName, out c)) return false;
			c.Senders.Add(userId);
			c.Messages.Add(message);
			foreach (ChatClient s in c.subscribers)
				s.incoming.Enqueue(() => s.listener.OnGetMessages(channelName, new[] { userId }, new[] { message }));
			return true;
		}

		public bool TryGetChannel(string channelName, out ChatChannel channel)
		{
			channels.TryGetValue(channelName, out channel);
			if (channel != null && !channel.subscribers.Contains(this)) channel = null;
			return channel != null;
		}

		public void Disconnect()
		{
			connected = false;
			incoming.Clear();
			foreach (ChatChannel c in channels.Values) c.subscribers.Remove(this);
		}
	}
}
