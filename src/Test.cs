/*
 * Creates the framework from the "Prefab/Framework" prefab in Awake and receives its load result
 * in OnLoadEvent, where both listed cases do nothing. DelaySend builds a Msg.Login with fixed
 * field values and sends it through NetManager.
 */
using UnityEngine;
using Google.Protobuf;
using ZendaRa;
using LocalProto;

public class Test : MonoBehaviour
{
    void Awake()
    {
        ZendaRaFramework framework=ZendaRaFramework.Create("Prefab/Framework");
        framework.loadEvent = OnLoadEvent;
    }

    void OnLoadEvent(LoadEvenetType type)
    {
        switch (type)
        {
            case LoadEvenetType.LOAD_SUCCESS:
                break;

            case LoadEvenetType.NETWORK_TIMEOUT:
                break;
        }
    }
    void Update()
    {
    }

    void DelaySend()
    {
        Msg.Login login = new Msg.Login();
        login.AppId = "1";
        login.AppKey = "2";
        login.SocialNetworkType = 1;
        login.Userid = "8888";
        login.UserName = "sample player"; 
        NetManager.Instance.SendMessage(login);
    }
}
