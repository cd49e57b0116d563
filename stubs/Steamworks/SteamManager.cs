// Stands in for Steamworks.NET's SteamManager: the component that starts Steam on Awake, runs its callbacks every
// Update and shuts it down when destroyed; Initialized says whether Steam is running.
using UnityEngine;
using Steamworks;

public class SteamManager : MonoBehaviour
{
    internal static SteamManager s_instance;
    bool m_bInitialized;

    public static bool Initialized { get { return s_instance != null && s_instance.m_bInitialized; } }

    void Awake()
    {
        if (s_instance != null)
        {
            Destroy(gameObject);
            return;
        }
        s_instance = this;
        DontDestroyOnLoad(gameObject);
        m_bInitialized = Packsize.Test() && DllCheck.Test() && SteamAPI.Init();
    }

    void OnDestroy()
    {
        if (s_instance != this) return;
        s_instance = null;
        if (m_bInitialized) SteamAPI.Shutdown();
    }

    void Update()
    {
        if (m_bInitialized) SteamAPI.RunCallbacks();
    }
}
