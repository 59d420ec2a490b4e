/*
 * Opens a generated half-second 1000 Hz tone in the analyzer through its file dialog, then checks
 * the spectrum plot: where the peak falls, how mouse drags zoom the frequency range, and what the
 * pointer read-out shows. Mouse input is fed in by invoking the plot's protected handlers
 * directly.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using EVAnalyzer;
using NUnit.Framework;
using static FormDriver;

public class EVAnalyzerTests
{
    Form1 form;
    FreqPlot plot;
    string wav;

    [SetUp]
    public void OpenTone()
    {
        wav = WriteWave(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".wav"), 1, 0.5, Tones(1000, 3000));
        form = new Form1();
        form.Show();
        plot = Get<FreqPlot>(form, "freqPlot");
        // The open button's file dialog is answered with the generated file's path.
        Answering(() => Click(form, "openBtn"), wav);
    }

    [TearDown]
    public void Close()
    {
        form.Dispose();
        File.Delete(wav);
    }

    void mouse(string what, MouseButtons button, int x, int y)
    {
        Call(plot, "On" + what, new MouseEventArgs(button, 1, x, y, 0));
    }

    [Test]
    public void OpeningAFileDrawsItsSpectrum()
    {
        double[] samples = Get<double[]>(plot, "samples");

        // The default view is 0 to 4000 Hz across the plot, so 1000 Hz is a quarter of the way.
        Assert.That(samples, Has.Length.EqualTo(plot.Width));
        // For an 800-pixel plot, the peak should sit at column 200, give or take one.
        Assert.That(Array.IndexOf(samples, samples.Max()), Is.EqualTo(plot.Width / 4).Within(1));
    }

    [Test]
    public void DraggingZoomsToTheDraggedRange()
    {
        int w = plot.Width;
        mouse("MouseDown", MouseButtons.Left, w / 4, 10);
        // In the 0 to 4000 Hz view, a drag from a quarter to half of the width selects 1000 to
        // 2000 Hz, which is a start of 1000 and a window of 1000.
        mouse("MouseUp", MouseButtons.Left, w / 2, 10);
        Assert.That(plot.FreqStart, Is.EqualTo(1000).Within(10));
        Assert.That(plot.FreqWindow, Is.EqualTo(1000).Within(10));
        Assert.That(Get<NumericUpDown>(form, "freqStartBox").Value, Is.EqualTo(plot.FreqStart));
        Assert.That(Get<NumericUpDown>(form, "freqWindowBox").Value, Is.EqualTo(plot.FreqWindow));

        // Right to left gives the same range; a release outside the plot leaves it as it is.
        mouse("MouseDown", MouseButtons.Left, w, 10);
        // After the zoom, the whole width spans 1000 to 2000 Hz, so dragging across all of it
        // reselects that same range.
        mouse("MouseUp", MouseButtons.Left, 0, 10);
        Assert.That(plot.FreqStart, Is.EqualTo(1000).Within(10));
        Assert.That(plot.FreqWindow, Is.EqualTo(1000).Within(10));
        mouse("MouseDown", MouseButtons.Left, 0, 10);
        mouse("MouseUp", MouseButtons.Left, w + 5, 10);
        Assert.That(plot.FreqWindow, Is.EqualTo(1000).Within(10));

        // A click without a drag selects no range.
        mouse("MouseDown", MouseButtons.Left, w / 2, 10);
        mouse("MouseUp", MouseButtons.Left, w / 2, 10);
        Assert.That(plot.FreqWindow, Is.EqualTo(1000).Within(10));
    }

    [Test]
    public void TheReadOutShowsThePointersFrequencyAndAmplitude()
    {
        mouse("MouseMove", MouseButtons.None, plot.Width / 2, plot.Height / 4);

        string hz = string.Format("Hz: {0:0} ", plot.Width / 2 * 4000.0 / plot.Width);
        // At x = Width / 2 the frequency is Width / 2 * 4000 / Width, which is 2000 Hz for an even
        // width; y = Height / 4 gives about 75 percent, since amplitude grows toward the top.
        string amp = string.Format("Amp %: {0:0.00}", 100.0 * (plot.Height - plot.Height / 4) / plot.Height);
        Assert.That(Get<Label>(form, "locationLbl").Text, Is.EqualTo(string.Format("{0,-30} {1,-30}", hz, amp)));
    }
}
