/*
 * Keeps, on the spectator host's own view, the nicknames and PhotonViews of connected viewers, and
 * shows a viewer count and a name list in two Text labels. Viewers are added and removed by the
 * RPC_Connect and RPC_Disconnect RPCs. TimeStart, TimeStop and WantForShow then send an RPC to the
 * owner of each stored view. Every method does nothing unless Globals.isMP_SpectatorHost is set
 * and this view is owned locally.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class RPCHandler : Photon.MonoBehaviour
{
	public int playersCount;
	public string[] playersList;
	public PhotonView[] playersViews;
	public Text host_View;
	public Text host_List;
	
	void Start ()
	{
		// Each label is first looked up by its bare name and then fetched by its full path under
		// gameCanvas, so a missing object leaves the field as it was.
		if (GameObject.Find("hostViewers")) host_View = GameObject.Find("gameCanvas/hostViewers").GetComponent<Text>();
		if (GameObject.Find("hostVList")) host_List = GameObject.Find("gameCanvas/hostVList").GetComponent<Text>();
		
		// Only the spectator host sees the viewer labels; every other client hides them.
		if (Globals.isMP_SpectatorHost)
		{
			if (host_View) host_View.gameObject.SetActive(true);
			if (host_List) host_List.gameObject.SetActive(true);
		}else{
			if (host_View) host_View.gameObject.SetActive(false);
			if (host_List) host_List.gameObject.SetActive(false);
		}
	}
	
	public void TimeStart (float t)
	{
		if (Globals.isMP_SpectatorHost && photonView.isMine)
		{
			foreach (PhotonView pw in playersViews)
			{
				pw.RPC("RPC_TimeStart", pw.owner, t);
			}
		}
	}
	
	public void TimeStop (float t)
	{
		if (Globals.isMP_SpectatorHost && photonView.isMine)
		{
			foreach (PhotonView pw in playersViews)
			{
				pw.RPC("RPC_TimeStop", pw.owner, t);
			}
		}
	}
	
	public void WantForShow ()
	{
		if (Globals.isMP_SpectatorHost && photonView.isMine)
		{
			foreach (PhotonView pw in playersViews)
			{
				pw.RPC("RPC_WantForShow", pw.owner);
			}
		}
	}
	
    [PunRPC]
    private void RPC_Connect(string nick, int id)
    {
        if (Globals.isMP_SpectatorHost && photonView.isMine)
        {
            // The count and text are rebuilt from the whole array rather than updated, so they
            // always match playersList; joining "a" then "b" gives "Viewers: 2" and the list
            // "a\nb\n".
            playersCount = 0;
            string l_str = string.Empty;

            var l_list = new List<string>(playersList);
            l_list.Add(nick);
            playersList = l_list.ToArray();

            var l_list2 = new List<PhotonView>(playersViews);
            l_list2.Add(PhotonView.Find(id));
            playersViews = l_list2.ToArray();

            foreach (string str in playersList)
            {
                l_str = l_str + str + "\n";
                playersCount++;
            }
            host_View.text = "Viewers: " + playersCount;
            host_List.text = l_str;
        }
    }

    [PunRPC]
    private void RPC_Disconnect(string nick, int id)
    {
        if (Globals.isMP_SpectatorHost && photonView.isMine)
        {
            playersCount = 0;
            string l_str = string.Empty;

            var l_list = new List<string>(playersList);
            // List.Remove drops only the first matching nickname, so if two viewers share a name
            // one entry stays.
            l_list.Remove(nick);
            playersList = l_list.ToArray();

            var l_list2 = new List<PhotonView>(playersViews);
            l_list2.Remove(PhotonView.Find(id));
            playersViews = l_list2.ToArray();

            foreach (string str in playersList)
            {
                l_str = l_str + str + "\n";
                playersCount++;
            }
            host_View.text = "Viewers: " + playersCount;
            host_List.text = l_str;
        }
    }
}
