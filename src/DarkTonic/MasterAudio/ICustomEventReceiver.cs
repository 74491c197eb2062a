/*
 * Contract for objects that receive named custom audio events with an origin point, register and
 * unregister themselves, and list their event groups.
 */
using UnityEngine;
using System.Collections.Generic;

namespace DarkTonic.MasterAudio
{
    public interface ICustomEventReceiver
    {
        void CheckForIllegalCustomEvents();
        void ReceiveEvent(string customEventName, Vector3 originPoint);
        bool SubscribesToEvent(string customEventName);
        void RegisterReceiver();
        // ReSharper disable once UnusedMemberInSuper.Global
        void UnregisterReceiver();
        IList<AudioEventGroup> GetAllEvents();
    }
}
