/*
 * Drives a PVP lobby screen. Without a login it shows only the login tab. Otherwise it fetches
 * in-game friends, requests ghost results for them and the local user, then fetches recorded
 * ghosts for the users that have results. After that it refills the scroll view and swaps the
 * disabled start button for the live one. The loaded recordings go into the static ghostDatas and
 * tracksToPlay lists, so they outlive this screen. On a VK network it also joins the configured
 * groups.
 */
using UnityEngine;
using System.Collections.Generic;
using ObreDor.Social;

public class PVPGhostPreloader : MonoBehaviour {

    public GameObject LoadingTab;

    public GameObject LoginTab;

    public GameObject MainViewTab;

    public GameObject StartButton;

    public GameObject DisabledStartButton;

    public GhostTimeShowDelegate scrollView;

    public static List<PVPData> ghostDatas;

    public static List<PVPData> tracksToPlay;

    void Start()
    {
        if (!SocialNetworkManager.CurrentSocial.IsLoggedIn)
        {
            LoginTab.SetActive(true);
            LoadingTab.SetActive(false);
            MainViewTab.SetActive(false);
        }
        else
        {
            // LoadFriends returns before its callbacks run, so InjectGroups starts without waiting
            // for the ghost data.
            LoadFriends();
            InjectGroups();    
        }
    }

    void InjectGroups()
    {
        var social = SocialNetworkManager.CurrentSocial;

        if (social is VKSocialNetwork && social.IsLoggedIn)
        {
            Debug.Log("joining to groups");
            var groups = WellalorConfig.GetVKSubscriptionGroups();
            foreach (var groupId in groups)
            {
                social.JoinGroup(groupId);
            }
        }
    }

    [ContextMenu("Load Ghosts")]
    void LoadFriends()
    {
        var social = ObreDor.Social.SocialNetworkManager.CurrentSocial;
        var friendsIds = new List<string>();
        social.GetFriendsInGame((result) =>
            {
                var friends = result.value;
                // With no friends list the chain stops here and the loading tab stays shown.
                if ( friends == null )
                    return;
                foreach ( var friend in friends )
                {
                    friendsIds.Add (friend.Id);
                }
                // The local user's id is added so their own result shows next to their friends'.
                friendsIds.Add(SocialNetworkManager.CurrentSocial.GetOfflineMe.Id);
                ParseServer.GetGhostResults(friendsIds, resultList =>
                    {
                        // Unity objects compare equal to null once destroyed, so a reply that
                        // arrives after this screen is gone stops here.
                        if ( LoadingTab == null )
                            return;
                        LoadingTab.SetActive(false);
                        MainViewTab.SetActive(true);
                        scrollView.Init(resultList);
                        var ids = new List<string>();
                        foreach (var time in resultList)
                        {
                            // Ids come from the results, so ghosts are requested only for users
                            // who have a result.
                            ids.Add(time.userId);
                        }
                        ParseServer.GetUserGhosts(ids, (userGhosts)=>{
                            if ( DisabledStartButton == null )
                                return;
                            ghostDatas = userGhosts;
                            FillPlayList(ghostDatas);
                            // The view is filled once with times alone and again after the ghosts
                            // arrive.
                            scrollView.Init(resultList);
                            DisabledStartButton.SetActive(false);
                            StartButton.SetActive(true);
                        });
                    });
            }, false);
    }
    void FillPlayList(List<PVPData> data)
    {
        // This is a new list holding the same PVPData objects, so changes to tracksToPlay leave
        // ghostDatas as loaded.
        tracksToPlay = new List<PVPData>();
        foreach (var track in data)
        {
            tracksToPlay.Add(track);
        }

        CheckGhostPlayerToShow.LoadExcluded();
    }

}
