// Stand-in for the device under YouMe's IM SDK: its microphone, which is there and hears silence,
// so a speech recording is a WAV file (16 kHz, 16-bit, mono) of silence as long as the recording
// ran; and its speaker, which plays a WAV file for as long as the file lasts.
using System;
using System.IO;
using System.Text;

namespace YIMEngine
{
    internal static class AudioDevice
    {
        private const int _SAMPLE_RATE = 16000;
        private const int _BYTES_PER_SAMPLE = 2;

        // The microphone's state, by the number of the SDK's AudioDeviceStatus (declared in the
        // game's src/YIMEngine/YIMTypes.cs): 0, available.
        internal const int MICROPHONE_AVAILABLE = 0;

        internal static int microphoneStatus
        {
            get { return MICROPHONE_AVAILABLE; }
        }

        // Writes _seconds of what the microphone heard to _path; gives the file's size in bytes.
        internal static int writeRecording(string _path, float _seconds)
        {
            int dataSize = (int)Math.Round(Math.Max(0f, _seconds) * _SAMPLE_RATE) * _BYTES_PER_SAMPLE;
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(_path)));
            using (BinaryWriter writer = new BinaryWriter(File.Create(_path)))
            {
                writer.Write(Encoding.ASCII.GetBytes("RIFF"));
                writer.Write(36 + dataSize);
                writer.Write(Encoding.ASCII.GetBytes("WAVE"));
                writer.Write(Encoding.ASCII.GetBytes("fmt "));
                writer.Write(16);
                writer.Write((short)1);
                writer.Write((short)1);
                writer.Write(_SAMPLE_RATE);
                writer.Write(_SAMPLE_RATE * _BYTES_PER_SAMPLE);
                writer.Write((short)_BYTES_PER_SAMPLE);
                writer.Write((short)(_BYTES_PER_SAMPLE * 8));
                writer.Write(Encoding.ASCII.GetBytes("data"));
                writer.Write(dataSize);
                writer.Write(new byte[dataSize]);
            }
            return 44 + dataSize;
        }

        // How many seconds the WAV file at _path plays; -1 when it is no WAV file.
        internal static float playSeconds(string _path)
        {
            using (BinaryReader reader = new BinaryReader(File.OpenRead(_path)))
            {
                if (reader.BaseStream.Length < 12 || Encoding.ASCII.GetString(reader.ReadBytes(4)) != "RIFF")
                {
                    return -1f;
                }
                reader.ReadInt32();
                if (Encoding.ASCII.GetString(reader.ReadBytes(4)) != "WAVE")
                {
                    return -1f;
                }
                int byteRate = 0;
                while (reader.BaseStream.Position + 8 <= reader.BaseStream.Length)
                {
                    string chunkId = Encoding.ASCII.GetString(reader.ReadBytes(4));
                    int chunkSize = reader.ReadInt32();
                    if (chunkId == "fmt ")
                    {
                        long chunkEnd = reader.BaseStream.Position + chunkSize;
                        reader.ReadInt16();
                        reader.ReadInt16();
                        reader.ReadInt32();
                        byteRate = reader.ReadInt32();
                        reader.BaseStream.Position = chunkEnd;
                    }
                    else if (chunkId == "data")
                    {
                        return byteRate > 0 ? (float)chunkSize / byteRate : -1f;
                    }
                    else
                    {
                        reader.BaseStream.Position += chunkSize;
                    }
                }
                return -1f;
            }
        }
    }
}
