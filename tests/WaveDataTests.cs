/*
 * Writes small generated WAV files into a temporary folder for each test and checks WaveData's
 * frequency analysis on them. The tests cover the fundamental and peaks of pure and harmonic
 * tones, progress events across windows, silence, the scaled drawing columns, and which channel
 * the boolean flag picks.
 */
using System.IO;
using System.Linq;
using NUnit.Framework;
using static FormDriver;

public class WaveDataTests
{
    string dir;

    [SetUp]
    public void MakeFolder()
    {
        dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
    }

    [TearDown]
    public void RemoveFolder()
    {
        Directory.Delete(dir, true);
    }

    WaveData wave(int channels, double seconds, System.Func<int, double, double> sample)
    {
        return new WaveData(WriteWave(Path.Combine(dir, "in.wav"), channels, seconds, sample));
    }

    [Test]
    public void AToneGivesItsFrequencyAsFundamentalAndPeak()
    {
        WaveData wd = wave(1, 0.5, Tones(440, 3000));

        // 11025 is a quarter second, the middle of the file; the 11 Hz tolerance is just over
        // 44100 / 4096 ≈ 10.8 Hz.
        Point_D_3 f0 = wd.getFundamentalAtSample(11025, 4096, true, 100);
        Assert.That(f0.Hz, Is.EqualTo(440).Within(11));
        Assert.That(f0.Amplitude, Is.EqualTo(3000).Within(300));
        Assert.That(wd.getPeaks(11025, 4096, true, 100), Has.Some.EqualTo(440).Within(11));
    }

    [Test]
    public void TheFundamentalIsTheLowestHarmonicNotTheLoudest()
    {
        // The harmonics are at 200, 400 and 600 Hz, and 200 is the quietest, so loudness alone
        // would not pick it.
        WaveData wd = wave(1, 0.5, Tones(200, 1000, 400, 3000, 600, 3000));

        Assert.That(wd.getFundamentalAtSample(11025, 4096, true, 100).Hz, Is.EqualTo(200).Within(11));
        Assert.That(wd.getPeaks(11025, 4096, true, 100), Has.Length.EqualTo(3));
    }

    [Test]
    public void GetFundFreqReportsEachWindowAndTheVoice()
    {
        WaveData wd = wave(2, 1, Tones(220, 3000));
        double[] progress = new double[0];
        wd.FProgress += (s, e) => progress = progress.Concat(new[] { e.Progress }).ToArray();

        // A step of a tenth of the samples is expected to give ten progress reports, the last one
        // at 1.
        Point_D_3 res = wd.getFundFreq(wd.NumSamples, 0, wd.NumSamples / 10, true, false);

        Assert.That(progress, Has.Length.EqualTo(10));
        Assert.That(progress.Last(), Is.EqualTo(1).Within(1e-9));
        Assert.That(res.Hz, Is.EqualTo(220).Within(11));
        Assert.That(res.Amplitude, Is.EqualTo(3000).Within(300));
    }

    [Test]
    public void SilenceHasAmplitudeZero()
    {
        WaveData wd = wave(2, 1, (c, t) => 0);

        Point_D_3 res = wd.getFundFreq(wd.NumSamples, 0, wd.NumSamples / 10, true, false);

        Assert.That(res.Amplitude, Is.EqualTo(0));
        Assert.That(wd.getFreqDrawingData(4096, 0, 4000, 0, 100, true, true), Has.All.EqualTo(0));
    }

    [Test]
    public void SmoothedAndLogDrawingPeakAtTheTonesColumn()
    {
        WaveData wd = wave(1, 0.5, Tones(1000, 3000, 3000, 300));

        // 400 columns over 0 to 4000 Hz are 10 Hz each, so the 1000 Hz tone lands in column 100
        // and the 3000 Hz tone in column 300.
        foreach (double[] cols in new[] { wd.getSmoothedFreqDrawingData(4096, 0, 4000, 0, 400, true, false, 100),
                                          wd.getFreqDrawingData(4096, 0, 4000, 0, 400, true, true) })
        {
            Assert.That(cols, Has.Length.EqualTo(400).And.All.InRange(0.0, 1.0));
            Assert.That(System.Array.IndexOf(cols, cols.Max()), Is.EqualTo(100).Within(1));
        }
        // The log scale lifts the weaker tone at 3000 Hz far above its linear share of 0.1.
        Assert.That(wd.getFreqDrawingData(4096, 0, 4000, 0, 400, true, true)[300], Is.GreaterThan(0.6));
    }

    [Test]
    public void TheRightChannelIsTheSecond()
    {
        // The left channel holds 300 Hz and the right 700 Hz; true is expected to read the left
        // channel and false the right.
        WaveData wd = wave(2, 0.5, (c, t) => Tones(c == 0 ? 300 : 700, 3000)(c, t));

        Assert.That(wd.getFundamentalAtSample(11025, 4096, true, 100).Hz, Is.EqualTo(300).Within(11));
        Assert.That(wd.getFundamentalAtSample(11025, 4096, false, 100).Hz, Is.EqualTo(700).Within(11));
    }
}
