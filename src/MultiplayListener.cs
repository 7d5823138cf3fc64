/*
 * Takes the room callbacks from Google Play Games. It logs progress, and on a successful connect
 * or on leaving it sets DataModel.isMultiplayerConnected. Each incoming message is read as
 * "method|argument" and passed by reflection to the public method of that name on
 * NetworkPoint.Instance.
 */
using System;
using GooglePlayGames.BasicApi.Multiplayer;
using UnityEngine;
using ME;

using System.Reflection;



public class MultiplayListener : RealTimeMultiplayerListener
{

    #region RealTimeMultiplayerListener

    public void OnRoomSetupProgress(float percent)
    {
        Debug.Log("ML OnRoomSetupProgress: " + percent);
    }

    public void OnRoomConnected(bool success)
    {
        Debug.Log("ML OnRoomConnected: " + success);

        if (!success)
        {
            return;
        }

        // The flag is set only on a successful connect. A failed one returns early and leaves the
        // flag as it was.
        DataModel.isMultiplayerConnected = true;


        ME.Window currentWindow = ME.Windows.GetLastWindow();
        // Hides the topmost window at once, with no fade time.
        if (currentWindow != null) { currentWindow.Hide(0f); }



        Debug.LogWarning("deprecated network LOAD code!");
    }


    public void OnLeftRoom()
    {
        Debug.Log("ML OnLeftRoom");
        DataModel.isMultiplayerConnected = false;
    }

    public void OnPeersConnected(string[] participantIds)
    {
        Debug.Log("ML OnPeersConnected: " + participantIds.Length);
    }

    public void OnPeersDisconnected(string[] participantIds)
    {
        Debug.Log("ML OnPeersDisconnected: " + participantIds.Length);
    }

    public void OnRealTimeMessageReceived(bool isReliable, string senderId, byte[] data)
    {
        NetworkPoint net = NetworkPoint.Instance;
        if (net == null) return;
        string mes = data.GetString();
        string[] command = mes.Split('|');
        // Drops text without a '|'. Any text after a second '|' is ignored.
        if (command.Length < 2) return;
        Type thisType = typeof(NetworkPoint);
        // DeclaredOnly limits the lookup to methods declared on NetworkPoint itself, so inherited
        // MonoBehaviour or Object methods can't be invoked by name.
        MethodInfo newMethod = thisType.GetMethod(command[0], BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
        if (newMethod == null) return;
        ParameterInfo[] methodParams = newMethod.GetParameters();
        // Only methods taking one string can be called. For example, "InputGas|0.75,3" calls
        // InputGas("0.75,3").
        if (methodParams.Length != 1 || methodParams[0].ParameterType != typeof(string)) return;
        newMethod.Invoke(net, new string[] { command[1] });
    }


    #endregion

}
