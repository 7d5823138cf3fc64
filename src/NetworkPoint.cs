/*
 * Keeps the two cars of a two-player race in step. Every frequency seconds it sends the local
 * car's position, Euler angles, velocity and angular velocity to the opponent as text. Incoming
 * state sets the remote car's velocities at once, and Update blends its position and rotation over
 * one frequency window using the shared timer and old/new fields. Input commands set the remote
 * car's steer, gas, gear and handbrake. At the start, the participant ids decide which player's
 * car is moved to clientSpawnPoint.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

using UnityEngine;

using System.Net.Sockets;
using System.Net.NetworkInformation;
using UnityEngine.SocialPlatforms;
using UnityEngine.Serialization;
using UnityEngine.UI;

using GooglePlayGames.BasicApi.Multiplayer;
using MultiplayInterface;
/// <summary>
/// Построение и отправка сообщений соответствующего и необходимого контекста
/// </summary>
public class NetworkPoint : MonoBehaviour
{
    /// <summary>
    /// Counts down from frequency after each received state. While it is above zero, Update keeps
    /// interpolating.
    /// </summary>
    private float timer;
    /// <summary>
    /// Both the seconds between sends and the length of the blending window. A value of 0.1 means
    /// about ten state messages a second.
    /// </summary>
    private float frequency = 0.1f;

    /// <summary>
    /// dispatchRoles assigns only HOST or CLIENT. The role stays UNKNOWN when both ids compare
    /// equal.
    /// </summary>
    public enum NetworkRole { UNKNOWN = 0, PEER, HOST, CLIENT }

    /// <summary>
    /// Set in Awake. MultiplayListener drops incoming messages while it is null.
    /// </summary>
    public static NetworkPoint Instance { get; private set; }

    /// <summary>
    /// The car whose state is sent out.
    /// </summary>
    public CarControl myCarControl;
    /// <summary>
    /// The car driven only by received messages.
    /// </summary>
    public CarControl networkCarControl;
    public Transform clientSpawnPoint;

    private NetworkRole role = NetworkRole.UNKNOWN;

    private void Awake()
    {
        // The last NetworkPoint to wake replaces any earlier one as the receiver of messages.
        Instance = this;
    }



    // Use this for initialization
    void Start()
    {
        // Fills in cars not set in the inspector, from the game manager's network car and the
        // local player's motor.
        if (networkCarControl == null)
        {
            networkCarControl = GamePlayManager.instance.networkCarLod.GetComponent<CarControl>();
        }

        if (myCarControl == null)
        {
            myCarControl = LocalPlayer.instance.motor.control;
        }

        // The loop calls dispatchRoles first, and that needs DataModel.Multiplayer.Other to be
        // non-null at this moment or it throws.
        StartCoroutine(mainSendingLoop());
    }

    private void OnDestroy()
    {
        // Stops the endless send loop so it doesn't run on a destroyed object.
        StopAllCoroutines();
    }

    #region SendControls

    public void sendInputSteer(float val)
    {
        // Invariant culture writes "0.5" rather than "0,5". A decimal comma would clash with the
        // ',' separator used by the other commands.
        DataModel.Multiplayer.SendCommandToOtherone("InputSteer", val.ToString(CultureInfo.InvariantCulture));
    }

    public void InputSteer(string param)
    {
        // A bad number throws here, and reflection's Invoke surfaces it wrapped in a
        // TargetInvocationException.
        float val = float.Parse(param, CultureInfo.InvariantCulture);
        networkCarControl.steerInput = val;
        Debug.Log("steer: " + param + " val: " + val + " ava.steerInput: "+ networkCarControl.steerInput);
    }

    public void sendInputGas(float gas, int gear)
    {
        // For example, gas 0.75 and gear 3 give "0.75,3".
        string parameters = gas.ToString(CultureInfo.InvariantCulture) + "," + gear.ToString(CultureInfo.InvariantCulture);
        DataModel.Multiplayer.SendCommandToOtherone("InputGas", parameters);
    }

    public void InputGas(string param)
    {
        string[] parameters = param.Split(',');
        // Messages without exactly two parts are ignored.
        if (parameters.Length == 2)
        {
            networkCarControl.motorInput = float.Parse(parameters[0], CultureInfo.InvariantCulture);
            networkCarControl.gearInput = int.Parse(parameters[1], CultureInfo.InvariantCulture);
        }
    }

    public void sendInputBrakes(float val)
    {
        DataModel.Multiplayer.SendCommandToOtherone("InputBrakes", val.ToString(CultureInfo.InvariantCulture));
    }
    public void InputBrakes(string param)
    {
        networkCarControl.handbrakeInput = float.Parse(param, CultureInfo.InvariantCulture);
    }
    #endregion


    /// <summary>
    /// Position, rotation, velocity, angular velocity
    /// </summary>
    public void sendMyData(Vector3 pos, Vector3 dir, Vector3 vel, Vector3 angvel)
    {
        // Each value is written with five decimals. Components are joined by ',' and vectors by
        // ';', so position (1,2,3) starts as "1.00000,2.00000,3.00000;".
        string s = pos.x.ToString("0.00000", CultureInfo.InvariantCulture) + "," + pos.y.ToString("0.00000", CultureInfo.InvariantCulture) + "," + pos.z.ToString("0.00000", CultureInfo.InvariantCulture) + ";";
               // These are Euler angles in degrees, since sendActualCarData passes
               // transform.eulerAngles.
               s += dir.x.ToString("0.00000", CultureInfo.InvariantCulture) + "," + dir.y.ToString("0.00000", CultureInfo.InvariantCulture) + "," + dir.z.ToString("0.00000", CultureInfo.InvariantCulture) + ";";
               s += vel.x.ToString("0.00000", CultureInfo.InvariantCulture) + "," + vel.y.ToString("0.00000", CultureInfo.InvariantCulture) + "," + vel.z.ToString("0.00000", CultureInfo.InvariantCulture) + ";";
               s += angvel.x.ToString("0.00000", CultureInfo.InvariantCulture) + "," + angvel.y.ToString("0.00000", CultureInfo.InvariantCulture) + "," + angvel.z.ToString("0.00000", CultureInfo.InvariantCulture);

        DataModel.Multiplayer.SendCommandToOtherone("receiveOtherData", s);
    }

    /// <summary>
    /// Position, rotation, velocity, angular velocity
    /// </summary>
    public void receiveOtherData(string param)
    {
        // Restarts the blending window before parsing, even if the message later proves malformed.
        timer = frequency;

        string[] parameters = param.Split(';');
        // A message with any count other than four groups changes nothing but the timer. Within a
        // good message, each group is checked and applied on its own.
        if (parameters.Length == 4)
        {
            string poss = parameters[0];
            string rot = parameters[1];
            string vel = parameters[2];
            string angvel = parameters[3];

            string[] myPoss = poss.Split(',');
            if (myPoss.Length == 3)
            {
                Vector3 pos = new Vector3();
                pos.x = float.Parse(myPoss[0], CultureInfo.InvariantCulture);
                pos.y = float.Parse(myPoss[1], CultureInfo.InvariantCulture);
                pos.z = float.Parse(myPoss[2], CultureInfo.InvariantCulture);
                newPosition = pos;
                // The blend starts from where the car is now, not from the last target, so a late
                // message causes no jump.
                oldPosition = networkCarControl.transform.position;
            }

            string[] myRots = rot.Split(',');
            if (myRots.Length == 3)
            {
                Vector3 rots = new Vector3();
                rots.x = float.Parse(myRots[0], CultureInfo.InvariantCulture);
                rots.y = float.Parse(myRots[1], CultureInfo.InvariantCulture);
                rots.z = float.Parse(myRots[2], CultureInfo.InvariantCulture);
                Quaternion oldDir = networkCarControl.transform.rotation;
                // Uses the transform to turn the Euler angles into a quaternion, then puts the old
                // rotation back, so the car is rotated only by Update's Slerp.
                networkCarControl.transform.eulerAngles = rots;
                newRotation = networkCarControl.transform.rotation;
                networkCarControl.transform.rotation = oldDir;
                oldRotation = oldDir;
            }

            string[] myVels = vel.Split(',');
            if (myVels.Length == 3)
            {
                Vector3 velocity = new Vector3();
                velocity.x = float.Parse(myVels[0], CultureInfo.InvariantCulture);
                velocity.y = float.Parse(myVels[1], CultureInfo.InvariantCulture);
                velocity.z = float.Parse(myVels[2], CultureInfo.InvariantCulture);
                // Velocities are applied at once, not blended, so physics carries the car between
                // messages.
                networkCarControl.rigidbody.velocity = velocity;
            }

            string[] myAngVels = angvel.Split(',');
            if (myAngVels.Length == 3)
            {
                Vector3 angularVelocity = new Vector3();
                angularVelocity.x = float.Parse(myAngVels[0], CultureInfo.InvariantCulture);
                angularVelocity.y = float.Parse(myAngVels[1], CultureInfo.InvariantCulture);
                angularVelocity.z = float.Parse(myAngVels[2], CultureInfo.InvariantCulture);
                networkCarControl.rigidbody.angularVelocity = angularVelocity;
            }
        }
    }
    Vector3 newPosition = Vector3.zero;
    Vector3 oldPosition = Vector3.zero;
    Quaternion newRotation = Quaternion.identity;
    Quaternion oldRotation = Quaternion.identity;


    void Update()
    {
        if (timer > 0)
        {
            timer -= Time.deltaTime;
            // With frequency 0.1, after 0.03 s timer is 0.07 and Tn is 0.3. On the last frame
            // timer can go negative and Tn goes past 1, but Lerp and Slerp clamp t to 1, so the
            // car ends exactly at the target.
            float Tn = (frequency  - timer) / frequency;
            networkCarControl.transform.position = (Vector3.Lerp (oldPosition, newPosition, Tn));
            networkCarControl.transform.rotation = (Quaternion.Slerp (oldRotation, newRotation, Tn));
        }
    }

    #region coroutines
    public IEnumerator mainSendingLoop()
    {
        dispatchRoles();
        while (true)
        {
            sendActualCarData();
            // Sends run on a fixed timer whether or not messages arrive from the other side.
            yield return new WaitForSeconds(frequency);
        }
    }
    #endregion

    #region support functions

    public void sendActualCarData()
    {
        sendMyData(myCarControl.transform.position,
            myCarControl.transform.eulerAngles,
            myCarControl.rigidbody.velocity,
            myCarControl.rigidbody.angularVelocity);
    }

    public void dispatchRoles()
    {
        // The player with the larger id becomes HOST and the smaller CLIENT. For example, Me "b"
        // and Other "a" give a positive result, so this side is HOST. Each side compares from its
        // own view, so they get opposite roles.
        int me = string.Compare(DataModel.Multiplayer.Me.ParticipantId, DataModel.Multiplayer.Other.ParticipantId);
        if (me > 0) { role = NetworkRole.HOST; }
        else if (me < 0) { role = NetworkRole.CLIENT; }
        // The client moves its own car and the host moves its copy of the client's car, so on both
        // screens the client's car starts at the spawn point. UNKNOWN takes the else branch.
        if (role == NetworkRole.CLIENT)
        {
            setCarOnClientsPosition(myCarControl.transform);
        }
        else
        {
            setCarOnClientsPosition(networkCarControl.transform);
        }
    }

    public void setCarOnClientsPosition(Transform car)
    {
        // Only the position changes; the rotation is left as it was.
        car.transform.position = clientSpawnPoint.position;
    }

    #endregion
}
