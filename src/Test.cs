using UnityEngine;
using Google.Protobuf;
using ZendaRa;
using LocalProto;

public class Test : MonoBehaviour
{
    void Awake()
    {
        // Create loads the framework from the given resource path; loadEvent reports how that load
        // ended.
        ZendaRaFramework ZendaRaFramework=ZendaRaFramework.Create("Prefab/Framework");
        ZendaRaFramework.loadEvent = LoadEventSuccess;
    }

    void LoadEventSuccess(LoadEvenetType type)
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

    /// <summary>
    /// Builds and sends a sample login message. Nothing in this class calls it.
    /// </summary>
    void DelaySend()
    {
        Msg.Login a = new Msg.Login();
        a.AppId = "1";
        a.AppKey = "2";
        a.SocialNetworkType = 1;
        a.Userid = "8888";
        a.UserName = "sample player"; 
        NetManager.Instance.SendMessage(a);
    }
}
