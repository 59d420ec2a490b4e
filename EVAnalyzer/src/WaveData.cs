using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

/// <summary>
/// A 16-bit PCM WAV file held in memory, with the spectrum, pitch and peak analysis that
/// EVAnalyzer draws and AudioCapture's microphone check reads. It is compiled into both programs.
/// </summary>
public class WaveData
{
    /// <summary>
    /// The smoothing width, in Hz, that getFundFreq uses to find peaks.
    /// </summary>
    private const int FundSmoothing = 100;
    /// <summary>
    /// A smoothed maximum counts as a peak only when it reaches this share of the highest one.
    /// </summary>
    private const double PeakShare = 0.1;

    internal int sampleRate;
    /// <summary>
    /// One array of samples per channel: [0] is left, the last is right.
    /// </summary>
    internal short[][] channels;

    /// <summary>
    /// Raised by getFundFreq after each window it analyses.
    /// </summary>
    public event EventHandler<FourierTickArgs> FProgress;

    /// <summary>
    /// Samples per channel.
    /// </summary>
    public int NumSamples
    {
        get { return channels[0].Length; }
    }

    public WaveData(string path)
    {
        using (BinaryReader br = new BinaryReader(File.OpenRead(path)))
        {
            br.ReadBytes(12); // "RIFF", its size and "WAVE"
            int channelCount = 1;
            while (channels == null)
            {
                string id = Encoding.ASCII.GetString(br.ReadBytes(4));
                int size = br.ReadInt32();
                if (id == "fmt ")
                {
                    br.ReadInt16(); // format tag, 1 for PCM
                    channelCount = br.ReadInt16();
                    sampleRate = br.ReadInt32();
                    br.ReadBytes(size - 8);
                }
                else if (id == "data")
                {
                    channels = new short[channelCount][];
                    for (int c = 0; c < channelCount; c++)
                        channels[c] = new short[size / 2 / channelCount];
                    for (int i = 0; i < channels[0].Length; i++)
                        for (int c = 0; c < channelCount; c++)
                            channels[c][i] = br.ReadInt16();
                }
                else
                    br.ReadBytes(size + (size & 1));
            }
        }
    }

    /// <summary>
    /// Magnitude spectrum, in sample units, of window samples from start (samples outside the
    /// file count as 0) under a Hann window. The window is zero-padded to at least twice its
    /// length, so a tone between two bins keeps most of its height; bin b is b * hzPerBin.
    /// </summary>
    private double[] spectrum(int window, int start, bool leftChannel)
    {
        short[] data = channels[leftChannel ? 0 : channels.Length - 1];
        int n = 2;
        while (n < 2 * window)
            n *= 2;
        double[] re = new double[n], im = new double[n];
        for (int i = 0; i < window; i++)
            if (start + i >= 0 && start + i < data.Length)
                re[i] = data[start + i] * (1 - Math.Cos(2 * Math.PI * i / window));

        // Iterative radix-2 FFT: bit-reversed order first, then butterflies of growing length.
        for (int i = 1, j = 0; i < n; i++)
        {
            int bit = n >> 1;
            for (; (j & bit) != 0; bit >>= 1)
                j ^= bit;
            j ^= bit;
            if (i < j)
            {
                double t = re[i]; re[i] = re[j]; re[j] = t;
            }
        }
        for (int len = 2; len <= n; len <<= 1)
        {
            for (int k = 0; k < len / 2; k++)
            {
                double wr = Math.Cos(-2 * Math.PI * k / len), wi = Math.Sin(-2 * Math.PI * k / len);
                for (int a = k; a < n; a += len)
                {
                    int b = a + len / 2;
                    double xr = re[b] * wr - im[b] * wi, xi = re[b] * wi + im[b] * wr;
                    re[b] = re[a] - xr;
                    im[b] = im[a] - xi;
                    re[a] += xr;
                    im[a] += xi;
                }
            }
        }

        // The Hann window above averages 1, so 2 / window turns a tone's bin into its amplitude.
        double[] mag = new double[n / 2 + 1];
        for (int b = 0; b < mag.Length; b++)
            mag[b] = 2 * Math.Sqrt(re[b] * re[b] + im[b] * im[b]) / window;
        return mag;
    }

    private double hzPerBin(double[] spec)
    {
        return sampleRate / (2.0 * (spec.Length - 1));
    }

    /// <summary>
    /// Triangular smoothing of smoothWidth Hz in all: a moving average half that wide, done twice.
    /// </summary>
    private double[] smooth(double[] spec, int smoothWidth)
    {
        int half = (int)(smoothWidth / 4.0 / hzPerBin(spec));
        for (int pass = 0; pass < 2; pass++)
        {
            double[] sum = new double[spec.Length + 1];
            for (int b = 0; b < spec.Length; b++)
                sum[b + 1] = sum[b] + spec[b];
            spec = new double[spec.Length];
            for (int b = 0; b < spec.Length; b++)
            {
                int lo = Math.Max(0, b - half), hi = Math.Min(spec.Length - 1, b + half);
                spec[b] = (sum[hi + 1] - sum[lo]) / (hi - lo + 1);
            }
        }
        return spec;
    }

    /// <summary>
    /// Bins of the peaks, lowest first: maxima of the smoothed spectrum, each placed on the
    /// highest raw bin within a quarter of the smoothing width.
    /// </summary>
    private List<int> peakBins(double[] raw, int smoothWidth)
    {
        double[] sm = smooth(raw, smoothWidth);
        double max = sm.Max();
        int reach = (int)(smoothWidth / 4.0 / hzPerBin(raw));
        List<int> bins = new List<int>();
        for (int b = 1; b < sm.Length - 1; b++)
        {
            if (sm[b] <= sm[b - 1] || sm[b] < sm[b + 1] || sm[b] < max * PeakShare)
                continue;
            int best = b;
            for (int j = Math.Max(0, b - reach); j <= Math.Min(raw.Length - 1, b + reach); j++)
                if (raw[j] > raw[best])
                    best = j;
            if (bins.Count == 0 || bins[bins.Count - 1] != best)
                bins.Add(best);
        }
        return bins;
    }

    /// <summary>
    /// The lowest peak, which is the fundamental even where a harmonic is louder; 0 Hz and
    /// amplitude 0 where there is no peak, as in silence.
    /// </summary>
    private Point_D_3 fundamental(int window, int start, bool leftChannel, int smoothWidth)
    {
        double[] raw = spectrum(window, start, leftChannel);
        List<int> bins = peakBins(raw, smoothWidth);
        if (bins.Count == 0)
            return new Point_D_3(0, 0);
        return new Point_D_3(bins[0] * hzPerBin(raw), raw[bins[0]]);
    }

    /// <summary>
    /// One value in 0..1 per pixel column: column i shows the highest bin between the frequencies
    /// freqStart + i * freqWindow / width and the next column's, as a share of the spectrum's maximum.
    /// </summary>
    private double[] drawingData(double[] spec, int freqWindow, int freqStart, int width, bool logMag)
    {
        double max = spec.Max(), binHz = hzPerBin(spec);
        double[] cols = new double[width];
        for (int i = 0; i < width; i++)
        {
            int lo = (int)Math.Round((freqStart + (double)i * freqWindow / width) / binHz);
            int hi = (int)Math.Round((freqStart + (double)(i + 1) * freqWindow / width) / binHz);
            for (int b = lo; b <= Math.Max(lo, hi - 1); b++)
                if (b >= 0 && b < spec.Length && spec[b] > cols[i])
                    cols[i] = spec[b];
            if (max > 0)
                cols[i] = logMag ? Math.Log(1 + cols[i]) / Math.Log(1 + max) : cols[i] / max;
        }
        return cols;
    }

    public double[] getFreqDrawingData(int window, int start, int freqWindow, int freqStart, int width,
        bool leftChannel, bool logMag)
    {
        return drawingData(spectrum(window, start, leftChannel), freqWindow, freqStart, width, logMag);
    }

    public double[] getSmoothedFreqDrawingData(int window, int start, int freqWindow, int freqStart, int width,
        bool leftChannel, bool logMag, int smoothWidth)
    {
        return drawingData(smooth(spectrum(window, start, leftChannel), smoothWidth), freqWindow, freqStart, width, logMag);
    }

    /// <summary>
    /// The fundamental of the window samples centred on sample.
    /// </summary>
    public Point_D_3 getFundamentalAtSample(int sample, int window, bool leftChannel, int smoothWidth)
    {
        return fundamental(window, sample - window / 2, leftChannel, smoothWidth);
    }

    /// <summary>
    /// The frequencies, in Hz, of the peaks of the window samples centred on sample.
    /// </summary>
    public double[] getPeaks(int sample, int window, bool leftChannel, int smoothWidth)
    {
        double[] raw = spectrum(window, sample - window / 2, leftChannel);
        return peakBins(raw, smoothWidth).Select(b => b * hzPerBin(raw)).ToArray();
    }

    /// <summary>
    /// Analyses length samples from start in windows of window samples and returns the fundamental
    /// of the strongest one, its amplitude in sample units (logarithmic with logMag). Progress goes
    /// to FProgress after each window, or to the console when nothing handles it.
    /// </summary>
    public Point_D_3 getFundFreq(int length, int start, int window, bool leftChannel, bool logMag)
    {
        Point_D_3 best = new Point_D_3(0, 0);
        for (int s = start; window > 0 && s + window <= start + length; s += window)
        {
            Point_D_3 p = fundamental(window, s, leftChannel, FundSmoothing);
            if (p.Amplitude > best.Amplitude)
                best = p;
            FourierTickArgs fta = new FourierTickArgs((double)(s + window - start) / length);
            if (FProgress != null)
                FProgress(this, fta);
            else
                Console.WriteLine("Fourier analysis: {0:0}%", fta.Progress * 100);
        }
        if (logMag)
            best.Amplitude = Math.Log(1 + best.Amplitude);
        return best;
    }
}

/// <summary>
/// A point of a spectrum: a frequency and its amplitude.
/// </summary>
public class Point_D_3
{
    public double Hz, Amplitude;

    public Point_D_3(double hz, double amplitude)
    {
        Hz = hz;
        Amplitude = amplitude;
    }
}

/// <summary>
/// What WaveData.FProgress reports: the share of the analysis done, from 0 to 1.
/// </summary>
public class FourierTickArgs : EventArgs
{
    public double Progress;

    public FourierTickArgs(double progress)
    {
        Progress = progress;
    }
}
