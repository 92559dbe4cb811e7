/*
 * Runs an in-level chat whose callbacks all come from ChatClient.Service, which Update calls each
 * frame while a client exists. EnableChat stores the channel and connects; OnConnected then
 * subscribes to that channel. OnSubscribed clones a selector per channel and shows the first one
 * if no channel is shown yet, and OnGetMessages redraws only the channel on screen. DisableChat
 * disconnects and destroys the selectors, so a later EnableChat starts from nothing.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using ExitGames.Client.Photon.Chat;

/// <summary>
/// In-level chat on "CanvasChat". It joins the map's channel, puts a ChannelSelector for each
/// subscribed channel and shows the selected channel's messages.
/// </summary>
public class ChatNewGui : MonoBehaviour, IChatClientListener
{
	public GameObject chat_panel;
	public Text chat_text;
	public GameObject selector_prefab;
	public GameObject selector_list;

	ChatClient chatClient;
	string channelToJoin;
	string selectedChannel;
	List<GameObject> selectors = new List<GameObject>();

	public void EnableChat(string channel, string chat_id)
	{
		channelToJoin = channel;
		chatClient = new ChatClient(this);
		// Globals.nickname becomes the user id, which appears as the sender name in each "sender:
		// message" line.
		chatClient.Connect(chat_id, "2.1", new AuthenticationValues(Globals.nickname));
	}

	public void DisableChat()
	{
		if (chatClient != null)
		{
			chatClient.Disconnect();
			chatClient = null;
		}
		foreach (GameObject sel in selectors)
		{
			Destroy(sel);
		}
		selectors.Clear();
		selectedChannel = null;
	}

	void Update()
	{
		if (chatClient != null)
		{
			chatClient.Service();
		}
	}

	public void openChat()
	{
		chat_panel.SetActive(true);
	}

	public void closeChat()
	{
		chat_panel.SetActive(false);
	}

	public void OnConnected()
	{
		chatClient.Subscribe(new string[]{channelToJoin});
	}

	public void OnSubscribed(string[] channels, bool[] results)
	{
		foreach (string channel in channels)
		{
			ChannelSelector selector = Instantiate(selector_prefab, selector_list.transform).GetComponent(typeof(ChannelSelector)) as ChannelSelector;
			selector.SetChannel(channel);
			selectors.Add(selector.gameObject);
		}
		if (selectedChannel == null)
		{
			ShowChannel(channels[0]);
		}
	}

	public void OnGetMessages(string channelName, string[] senders, object[] messages)
	{
		// Messages on other channels are stored, but they appear only once ShowChannel selects
		// that channel.
		if (channelName == selectedChannel)
		{
			ShowChannel(channelName);
		}
	}

	public void ShowChannel(string channelName)
	{
		ChatChannel channel;
		if (chatClient != null && chatClient.TryGetChannel(channelName, out channel))
		{
			selectedChannel = channelName;
			// Each call redraws the channel's whole history rather than appending to it.
			chat_text.text = channel.ToStringMessages();
		}
	}

	/// <summary>
	/// The chat input field's end-of-edit handler: sends its text to the selected channel.
	/// </summary>
	public void OnEnterSend(string message)
	{
		if (chatClient != null && selectedChannel != null && message != string.Empty)
		{
			chatClient.PublishMessage(selectedChannel, message);
		}
	}
}
