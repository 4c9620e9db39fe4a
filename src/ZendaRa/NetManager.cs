using System.Net.Sockets;
using Google.Protobuf;
using UnityEngine;

namespace ZendaRa
{
    /// <summary>
    /// Sends messages to the game server over one TCP connection, each length-delimited. The host
    /// and port come from the text resource Config/NetConfig, one line "host&lt;TAB&gt;port".
    /// </summary>
    public class NetManager
    {
        private const string ConfigPath = "Config/NetConfig";

        private static NetManager instance;

        private TcpClient client;
        private NetworkStream stream;

        public static NetManager Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new NetManager();
                }
                return instance;
            }
        }

        /// <summary>
        /// Connects on first use (or after the connection dropped), then writes the message.
        /// </summary>
        public void SendMessage(IMessage message)
        {
            if (client == null || !client.Connected)
            {
                Connect();
            }
            message.WriteDelimitedTo(stream);
            stream.Flush();
        }

        private void Connect()
        {
            if (client != null)
            {
                client.Close();
            }
            var textasset = Resources.Load(ConfigPath, typeof(TextAsset)) as TextAsset;
            string[] datas = textasset.text.Trim().Split('\t');
            client = new TcpClient();
            client.Connect(datas[0], int.Parse(datas[1]));
            stream = client.GetStream();
        }
    }
}
