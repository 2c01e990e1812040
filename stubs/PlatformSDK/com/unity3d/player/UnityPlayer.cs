// Stand-in for the Unity player's Java class com.unity3d.player.UnityPlayer on Android: it holds
// the running activity (currentActivity, the game's SDK bridge, SDKActivity) and hands messages
// from the Java side to a GameObject's script (UnitySendMessage). As on Android, a message may be
// sent from any thread and reaches the script on the main thread in a later frame.
using System.Collections.Generic;
using PlatformSDK;
using UnityEngine;

namespace com.unity3d.player
{
    public class UnityPlayer
    {
        private sealed class Message
        {
            public string gameObject;
            public string methodName;
            public string message;
            public int frame;
        }

        // The hidden script that delivers the messages in the frames' Update.
        private sealed class MessagePump : MonoBehaviour
        {
            private void Update()
            {
                List<Message> due = new List<Message>();
                lock (_g_lMessages)
                {
                    due.AddRange(_g_lMessages.FindAll(m => m.frame < Time.frameCount));
                    _g_lMessages.RemoveAll(m => m.frame < Time.frameCount);
                }
                foreach (Message m in due)
                {
                    GameObject go = GameObject.Find(m.gameObject);
                    if (null == go)
                    {
                        Debug.LogError("UnitySendMessage: object " + m.gameObject + " not found");
                        continue;
                    }
                    go.SendMessage(m.methodName, m.message);
                }
            }
        }

        private static readonly List<Message> _g_lMessages = new List<Message>();
        private static MessagePump _g_pPump = null;

        // The app was launched with this activity.
        public static readonly SDKActivity currentActivity = new SDKActivity();

        public static void UnitySendMessage(string gameObject, string methodName, string message)
        {
            Message m = new Message();
            m.gameObject = gameObject;
            m.methodName = methodName;
            m.message = message;
            m.frame = Time.frameCount;
            lock (_g_lMessages)
            {
                _g_lMessages.Add(m);
            }
        }

        // Called on the main thread by the Java side before it answers: the player that runs the
        // messages is there (a new one, with no messages of the one before, after the engine
        // was started afresh).
        internal static void startMessagePump()
        {
            if (null != _g_pPump)
            {
                return;
            }
            lock (_g_lMessages)
            {
                _g_lMessages.Clear();
            }
            GameObject go = new GameObject("UnityPlayerMessages");
            Object.DontDestroyOnLoad(go);
            _g_pPump = go.AddComponent<MessagePump>();
        }
    }
}
