using System.Text.Json;
using UnityEngine;

/// <summary>
/// Keeps the saved progress in the cloud save (Google Play on Android, iCloud on iOS) and shows
/// the sync result on the sync panel's status label.
/// </summary>
public class SynchronizationManager : MonoBehaviour
{
    public static SynchronizationManager obj;

    public SyncronizationSettings syncronizationSettings;

    /// <summary>
    /// Play time held by the cloud save, as read at the last sync.
    /// </summary>
    [HideInInspector]
    public int totalTimePlayedCloud;

    static readonly JsonSerializerOptions jsonOptions = new JsonSerializerOptions { IncludeFields = true };

    void Awake()
    {
        obj = this;
    }

    /// <summary>
    /// Writes the progress to the cloud when it changed since the last sync (the out-of-date flag),
    /// without opening any sync panel.
    /// </summary>
    public void StartSyncronizeWithoutUI()
    {
#if UNITY_ANDROID
        UILabel status = syncronizationSettings.syncPanelGPG.synchronizationStatus;
#else
        UILabel status = syncronizationSettings.syncPanelIcloud.synchronizationStatus;
#endif
        if (!Social.localUser.authenticated)
        {
            status.text = Language.Get("SYNC_NOT_SIGNED_IN");
            return;
        }

        if (NotifyOutDate.IsOutDate())
        {
            CloudStore.Write(JsonSerializer.Serialize(GetCurrentData.GetCurrentDataNow(), jsonOptions));
            NotifyOutDate.SetOutDate(false);
        }

        string saved = CloudStore.Read();
        if (saved != "")
        {
            GetCurrentData.Data cloudData = JsonSerializer.Deserialize<GetCurrentData.Data>(saved, jsonOptions);
            totalTimePlayedCloud = cloudData.ints["TotalTimePlayed"];
        }
        status.text = Language.Get("SYNC_SAVED");
    }
}
