// Stand-in for the Windows multimedia (MCI) sound device, which AudioCapture compiles instead of
// src/WinMM.cs where there is no winmm.dll. It carries out the commands Form1 sends: a WAV file
// "plays" by the clock, and a recording takes its sound from the WAV file that the environment
// variable AUDIOCAPTURE_MIC names (silence without one) and saves it as a PCM WAV file.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace AudioCapture
{
    static class WinMM
    {
        const int MCIERR_UNRECOGNIZED_COMMAND = 261, MCIERR_INVALID_DEVICE_NAME = 263, MCIERR_FILE_NOT_FOUND = 275;

        /// <summary>
        /// An open device: a WAV file to play, or a new waveaudio device that records.
        /// </summary>
        class Device
        {
            // Playback, in milliseconds.
            public long length, position;
            // Runs while playing or recording.
            public Stopwatch clock;
            public bool recording;
            public long recordedMs;
            public WaveData mic;
            // The MCI defaults for a new waveaudio device.
            public int bits = 8, rate = 11025, channels = 1;
        }

        static Dictionary<string, Device> devices = new Dictionary<string, Device>();

        public static int mciSendString(string command, StringBuilder returnString, int returnLength, IntPtr callback)
        {
            Match m = Regex.Match(command, "^\\s*(\\w+)\\s+(\"[^\"]*\"|\\S+)\\s*(.*?)\\s*$");
            string verb = m.Groups[1].Value.ToLower(), target = m.Groups[2].Value, rest = m.Groups[3].Value;
            Device d;
            if (verb == "open")
            {
                d = new Device();
                string path = target.Trim('"');
                if (!path.Equals("new", StringComparison.OrdinalIgnoreCase))
                {
                    if (!File.Exists(path))
                        return MCIERR_FILE_NOT_FOUND;
                    WaveData wave = new WaveData(path);
                    d.length = (long)wave.NumSamples * 1000 / wave.sampleRate;
                }
                devices[Regex.Match(rest, "alias\\s+(\\S+)", RegexOptions.IgnoreCase).Groups[1].Value.ToLower()] = d;
                return 0;
            }
            if (!devices.TryGetValue(target.ToLower(), out d))
                return MCIERR_INVALID_DEVICE_NAME;

            string[] words = rest.ToLower().Split(' ');
            switch (verb)
            {
                case "close":
                    devices.Remove(target.ToLower());
                    break;
                case "seek":
                    d.position = words[1] == "end" ? d.length : 0;
                    break;
                case "play":
                    d.clock = Stopwatch.StartNew();
                    break;
                case "status":
                    returnString.Clear().Append(playPosition(d));
                    break;
                case "set":
                    int value = int.Parse(words[1]);
                    if (words[0] == "bitspersample") d.bits = value;
                    if (words[0] == "samplespersec") d.rate = value;
                    if (words[0] == "channels") d.channels = value;
                    break;
                case "record":
                    string micPath = Environment.GetEnvironmentVariable("AUDIOCAPTURE_MIC");
                    d.mic = micPath != null && File.Exists(micPath) ? new WaveData(micPath) : null;
                    d.recording = true;
                    d.clock = Stopwatch.StartNew();
                    break;
                case "stop":
                    if (d.recording)
                        d.recordedMs = d.clock.ElapsedMilliseconds;
                    else
                        d.position = playPosition(d);
                    d.recording = false;
                    d.clock = null;
                    break;
                case "save":
                    save(d, rest.Trim('"'));
                    break;
                default:
                    return MCIERR_UNRECOGNIZED_COMMAND;
            }
            return 0;
        }

        /// <summary>
        /// While playing, the time since play, but never past the end.
        /// </summary>
        static long playPosition(Device d)
        {
            return d.clock == null ? d.position : Math.Min(d.position + d.clock.ElapsedMilliseconds, d.length);
        }

        /// <summary>
        /// Writes as many frames as the recording lasted, in the format that was set. Each frame takes
        /// the microphone file's sample at the same time, or silence past its end.
        /// </summary>
        static void save(Device d, string path)
        {
            int frames = (int)(d.recordedMs * d.rate / 1000), block = d.channels * d.bits / 8;
            using (BinaryWriter bw = new BinaryWriter(File.Create(path)))
            {
                bw.Write(Encoding.ASCII.GetBytes("RIFF"));
                bw.Write(36 + frames * block);
                bw.Write(Encoding.ASCII.GetBytes("WAVEfmt "));
                bw.Write(16);
                bw.Write((short)1);
                bw.Write((short)d.channels);
                bw.Write(d.rate);
                bw.Write(d.rate * block);
                bw.Write((short)block);
                bw.Write((short)d.bits);
                bw.Write(Encoding.ASCII.GetBytes("data"));
                bw.Write(frames * block);
                for (int i = 0; i < frames; i++)
                    for (int c = 0; c < d.channels; c++)
                    {
                        short s = 0;
                        if (d.mic != null)
                        {
                            short[] input = d.mic.channels[Math.Min(c, d.mic.channels.Length - 1)];
                            long j = (long)i * d.mic.sampleRate / d.rate;
                            if (j < input.Length)
                                s = input[j];
                        }
                        if (d.bits == 8)
                            bw.Write((byte)((s >> 8) + 128));
                        else
                            bw.Write(s);
                    }
            }
        }
    }
}
