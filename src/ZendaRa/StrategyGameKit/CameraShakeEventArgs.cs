using System;

namespace ZendaRa.StrategyGameKit
{
    /// <summary>
    /// Arguments of the "CAMERA_SHAKE" notification: the id of the damage box data that shakes.
    /// </summary>
    public class CameraShakeEventArgs : EventArgs
    {
        private string id;

        public CameraShakeEventArgs(string id)
        {
            this.id = id;
        }

        public string Id
        {
            get
            {
                return id;
            }
        }
    }
}
