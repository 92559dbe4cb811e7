/*
 * Shows a channel name on a child Text and, when clicked, asks the scene's ChatNewGui to show that
 * channel, so a ChatNewGui must exist when the click happens.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ChannelSelector : MonoBehaviour, IPointerClickHandler
{
	public string Channel;
	
	
	public void SetChannel(string channel)
	{
		this.Channel = channel;
		Text _text = this.GetComponentInChildren<Text>();
		_text.text = this.Channel;
	}
	
	public void OnPointerClick(PointerEventData eventData)
	{
		ChatNewGui _chatGui = GameObject.FindObjectOfType<ChatNewGui>();
		_chatGui.ShowChannel(this.Channel);
	}
}
