// Stand-in for the game's Android SDK bridge (see SDKActivity): one request of the game, read from
// its JSON, answered or failed once (from any thread) through UnityPlayer.UnitySendMessage.
using System;
using System.Text.Encodings.Web;
using System.Text.Json;
using com.unity3d.player;

namespace PlatformSDK
{
    // One request of the game; answer or fail it once (from any thread).
    internal class SDKRequest
    {
        // JSON as the game writes it: only quotes and control characters escaped.
        internal static readonly JsonSerializerOptions jsonOptions = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

        public int mainId;
        public int subId;
        public int callback;
        public JsonElement data;

        internal static SDKRequest parse(string _jsonStr)
        {
            try
            {
                JsonElement root = JsonDocument.Parse(_jsonStr).RootElement;
                SDKRequest request = new SDKRequest();
                request.mainId = root.GetProperty("mainId").GetInt32();
                request.subId = root.GetProperty("subId").GetInt32();
                request.callback = root.GetProperty("callback").GetInt32();
                string data = root.GetProperty("data").GetString();
                request.data = JsonDocument.Parse(string.IsNullOrEmpty(data) ? "{}" : data).RootElement;
                return request;
            }
            catch (Exception)
            {
                return null;
            }
        }

        internal string str(string _key)
        {
            JsonElement value;
            if (!data.TryGetProperty(_key, out value) || value.ValueKind == JsonValueKind.Null)
            {
                return null;
            }
            return value.ValueKind == JsonValueKind.String ? value.GetString() : value.GetRawText();
        }

        internal int num(string _key)
        {
            int n;
            return int.TryParse(str(_key), out n) ? n : 0;
        }

        // _data: an object whose public properties are the answer's fields (null: none).
        internal void answer(object _data)
        {
            _send(0, _data);
        }

        internal void fail(object _data)
        {
            _send(SDKActivity.ERROR_FAIL, _data);
        }

        private void _send(int _errorcode, object _data)
        {
            if (callback <= 0)
            {
                return;
            }
            string reply = JsonSerializer.Serialize(new
            {
                errorcode = _errorcode,
                callback = callback,
                data = null == _data ? string.Empty : JsonSerializer.Serialize(_data, jsonOptions)
            }, jsonOptions);
            UnityPlayer.UnitySendMessage(SDKActivity.unityObjectName, "connectSDKToUnity", reply);
        }
    }
}
