using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using NUnit.Framework;

[assembly: Apartment(ApartmentState.STA)]

/// <summary>
/// Drives the programs' forms as a person would: private controls and state are reached by name.
/// </summary>
static class FormDriver
{
    static FieldInfo field(object o, string name)
    {
        for (Type t = o.GetType(); t != null; t = t.BaseType)
        {
            FieldInfo f = t.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
            if (f != null)
                return f;
        }
        return null;
    }

    public static T Get<T>(object o, string name)
    {
        return (T)field(o, name).GetValue(o);
    }

    public static void Set(object o, string name, object value)
    {
        field(o, name).SetValue(o, value);
    }

    public static object Call(object o, string method, params object[] args)
    {
        return o.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(o, args);
    }

    public static void Click(object form, string button)
    {
        Get<Button>(form, button).PerformClick();
    }

    /// <summary>
    /// Lets the form's timers run until done() holds.
    /// </summary>
    public static void PumpUntil(Func<bool> done, int timeoutMs = 20000)
    {
        Stopwatch sw = Stopwatch.StartNew();
        while (!done())
        {
            Assert.That(sw.ElapsedMilliseconds, Is.LessThan(timeoutMs), "timed out");
            Application.DoEvents();
            Thread.Sleep(10);
        }
    }

    public static void Pump(int ms)
    {
        Stopwatch sw = Stopwatch.StartNew();
        PumpUntil(() => sw.ElapsedMilliseconds >= ms);
    }

    /// <summary>
    /// Runs action while each dialog it opens is answered: a message box is closed and its
    /// "caption: text" returned; a file dialog gets fileName typed in and Open pressed.
    /// </summary>
    public static List<string> Answering(Action action, string fileName = null)
    {
        List<string> shown = new List<string>();
        System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
        timer.Tick += (s, e) =>
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
            {
                if (field(f, "msgbox_text") != null)
                {
                    shown.Add(f.Text + ": " + Get<string>(f, "msgbox_text"));
                    f.Close();
                }
                else if (field(f, "owner") != null && Get<object>(f, "owner") is FileDialog)
                {
                    FileDialog dlg = Get<FileDialog>(f, "owner");
                    Get<ComboBox>(dlg, "fileNameComboBox").Text = fileName;
                    Get<Button>(dlg, "openSaveButton").PerformClick();
                }
            }
        };
        timer.Start();
        try
        {
            action();
        }
        finally
        {
            timer.Stop();
        }
        return shown;
    }

    /// <summary>
    /// Writes a 16-bit PCM WAV file at 44100 Hz; sample(channel, seconds) gives each value.
    /// </summary>
    public static string WriteWave(string path, int channels, double seconds, Func<int, double, double> sample)
    {
        int frames = (int)(seconds * 44100);
        using (BinaryWriter bw = new BinaryWriter(File.Create(path)))
        {
            bw.Write(Encoding.ASCII.GetBytes("RIFF"));
            bw.Write(36 + frames * channels * 2);
            bw.Write(Encoding.ASCII.GetBytes("WAVEfmt "));
            bw.Write(16);
            bw.Write((short)1);
            bw.Write((short)channels);
            bw.Write(44100);
            bw.Write(44100 * channels * 2);
            bw.Write((short)(channels * 2));
            bw.Write((short)16);
            bw.Write(Encoding.ASCII.GetBytes("data"));
            bw.Write(frames * channels * 2);
            for (int i = 0; i < frames; i++)
                for (int c = 0; c < channels; c++)
                    bw.Write((short)Math.Round(sample(c, i / 44100.0)));
        }
        return path;
    }

    /// <summary>
    /// A sum of sine tones: pairs of frequency (Hz) and amplitude.
    /// </summary>
    public static Func<int, double, double> Tones(params double[] hzAmp)
    {
        return (c, t) =>
        {
            double v = 0;
            for (int i = 0; i < hzAmp.Length; i += 2)
                v += hzAmp[i + 1] * Math.Sin(2 * Math.PI * hzAmp[i] * t);
            return v;
        };
    }
}
