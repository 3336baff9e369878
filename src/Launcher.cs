/*
 * Awake sets the quality level, registers and initializes every manager, shows the loading panel
 * and starts the analytics SDK with the device id as the user. The lobby is shown one frame later.
 * Update then drives Manager.Tick, and quitting calls Manager.Terminate.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Launcher : MonoBehaviour
{
    

    void RegisterManagers()
    {
        Manager.Register<OpenedSDK>();
        Manager.Register<EventSystem>();
        // Language.Init reads UserConfig through ConfigManager, so ConfigManager must be
        // initialized before Language.
        Manager.Register<ConfigManager>();
        Manager.Register<GoodsManager>();
        Manager.Register<UserData>();
        Manager.Register<Game>();
        Manager.Register<UIManager>();
        Manager.Register<GameManager>();
        Manager.Register<SoundManager>();
        Manager.Register<Language>();
    }

    void Awake()
    {
          QualitySettings.SetQualityLevel(2, true);
        RegisterManagers();
        Manager.Init();

        Manager.Get<UIManager>().Show("LoadingPanel");
        InitSDK();
        StartCoroutine(gotoLobby());
    }

    IEnumerator gotoLobby()
    {
        yield return 1;
        Manager.Get<UIManager>().Show("LobbyPanel");

    }

    void InitSDK()
    {
        TapDB.onStart("YOUR_TAPDB_APP_ID", "Tap", string.Empty);
       TapDB.setUser(SystemInfo.deviceUniqueIdentifier);
     
    }

      void Update()
    {
          Manager.Tick(Time.deltaTime);
    }

    void OnApplicationQuit()
    {
        Manager.Terminate();
    }



}
