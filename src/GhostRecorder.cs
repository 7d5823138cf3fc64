/*
 * Records this object's position and rotation as timed frames into a PVPData while a race runs,
 * and uploads the recording through ParseServer.SaveUserGhost. Record replaces data with a fresh
 * recording holding the seed, car and cosmetic ids and a first frame, then subscribes to the
 * current race's status changes. The status handler pauses or resumes the shared race clock and,
 * while recording, stamps the finish time, crash position and finished flag. Update adds a frame
 * each time the sampling timer passes frequency. OnDestroy clears the static activeRecorder when
 * it points here, and unsubscribes.
 */
using UnityEngine;

public class GhostRecorder : MonoBehaviour
{
    public bool recordOnStart = false;
    public bool shouldPlayOnStart = false;

    public float frequency = 0.3f;

    public PVPData data;

    float timer;

    public float commontimer = 0;

    bool recording = false;

    bool countTime = false;

    public static GhostRecorder activeRecorder = null;

    void Start()
    {
        if ( recordOnStart )
            Record();
        // This runs after Record, which replaces data, so the user id lands on the new recording.
        if (ObreDor.Social.SocialNetworkManager.CurrentSocial.GetOfflineMe!=null)
        {
            this.data.userId = ObreDor.Social.SocialNetworkManager.CurrentSocial.GetOfflineMe.Id;
        }

        commontimer = 0;
        countTime = true;
    }

    [ContextMenu("Start Record")]
    public void Record()
    {
        data = new PVPData();

        data.seed = GamePlayManager.GetWeekServerSeed();
        data.carId = DataModel.Inventory.CurrentCar.id;
        data.colorId = DataModel.Inventory.CurrentCar.GetIdInSlot(BuyableItemType.Color);
        data.vynilId = DataModel.Inventory.CurrentCar.GetIdInSlot(BuyableItemType.Vynil);
        // The first frame sits at time 0, and keys counts every frame added.
        data.frames.Add(new PVPFrame(0,transform.position,transform.rotation));
        data.keys++;
        // Only the first recorder to start becomes activeRecorder, and later ones leave it alone.
        if ( activeRecorder == null )
            activeRecorder = this;
        recording = true;
        DataModel.RaceManager.CurrentRace.RaceStatusChanged += HandleRaceStatusChanged;

    }

    void HandleRaceStatusChanged (Race obj)
    {
        if (obj.Status==RaceState.Paused||obj.Status==RaceState.Aborted||obj.Status==RaceState.Finished|| obj.Status == RaceState.Killed)
        {
            countTime = false;
        }
        if (obj.Status==RaceState.NotStarted)
        {
            countTime = true; 
        }
        if ( !recording )
            return;
        // A finish counts only while the game is not over, and it records the race clock as the
        // finish time.
        if ( obj.Status == RaceState.Finished&&GamePlayManager.instance.IsGameOver()==false)
        {
            data.finishTime = commontimer;
            data.crashPosition = this.transform.position;
            data.finished = true;
        }
        if (obj.Status == RaceState.Killed)
        {
            // A killed race stores 99999 as its finish time with finished false.
            data.finishTime = 99999;
            data.crashPosition = this.transform.position;
            data.finished = false;
        }

    }

    void Update()
    {
        timer += Time.deltaTime;
        if (countTime)
        {
            commontimer += Time.deltaTime;
        }
        if ( timer > frequency )
        {
            if (recording)
            {
                // A frame stores the time since the previous sample, not the total. With frequency
                // 0.3 at 60 fps, a frame is added about every 0.317 s. Resetting timer to 0 drops
                // the overshoot.
                data.frames.Add(new PVPFrame(timer,transform.position,transform.rotation));
                data.keys++;
            }
            timer = 0;
        }
    }

    void OnDestroy()
    {
        if (activeRecorder == this)
            activeRecorder = null;
        DataModel.RaceManager.CurrentRace.RaceStatusChanged -= HandleRaceStatusChanged;
    }

    public void CloudStore()
    {
        // Uploads happen only after Record has been called, and never for a recorder that only
        // plays back.
        if (recording)
        {
            SaveTrack();
        }
    }

    public void SaveTrack()
    {
        var dictionary = SerializationExt.SimpleSerialize(data);

        ObreDor.Social.ParseServer.SaveUserGhost(dictionary,trackSaved);

    }

    public static void trackSaved(bool result)
    {
        Debug.LogWarning("Track saved to server "+result);
    }

}
