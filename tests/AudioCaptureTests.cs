/*
 * Runs the audio capture form in a fresh temporary folder for each test and steps it through its
 * numbered stages by clicking buttons and by reading or writing its private stage field. Set-up
 * lays out the Subjects and Audio folders, clears the microphone variable and builds the form with
 * that folder as the current directory. Tear-down stops the form's timers, disposes the form and
 * deletes the folder. Recordings are awaited by pumping messages until a label reads Data
 * Recorded, and the tests compare the caption and text of each dialog that Answering closes.
 */
extern alias audio;

using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using NUnit.Framework;
using static FormDriver;
using Form1 = audio::AudioCapture.Form1;

public class AudioCaptureTests
{
    string dir, startDir;
    Form1 form;

    /// <summary>
    /// Starts the program in a run folder of its own, laid out as the build lays out its output,
    /// with two folders already in Subjects.
    /// </summary>
    [SetUp]
    public void Start()
    {
        startDir = Environment.CurrentDirectory;
        dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
        Directory.CreateDirectory(Path.Combine(dir, "Subjects", "Subject_1"));
        Directory.CreateDirectory(Path.Combine(dir, "Subjects", "pilot"));
        Directory.CreateDirectory(Path.Combine(dir, "Audio"));
        foreach (string f in Directory.GetFiles(Path.Combine(TestContext.CurrentContext.TestDirectory, "Audio")))
            File.Copy(f, Path.Combine(dir, "Audio", Path.GetFileName(f)));
        // The microphone test points this variable at a generated wave file, and environment
        // variables last for the whole test process, so each test starts with it removed.
        Environment.SetEnvironmentVariable("AUDIOCAPTURE_MIC", null);
        // This is set before the form is built, so relative paths such as Subjects and Audio
        // resolve inside the run folder.
        Environment.CurrentDirectory = dir;
        form = new Form1();
        form.Show();
    }

    [TearDown]
    public void Stop()
    {
        // Each timer is found by name, and ?. skips any that is null; they are stopped first so no
        // pending tick fires while a later test pumps messages.
        foreach (string t in new[] { "sampleTester", "scenarioPlaying", "nextSlideTimer" })
            Get<Timer>(form, t)?.Stop();
        form.Dispose();
        // The old directory is restored before the delete, because Windows will not remove a
        // folder that is the process's current directory.
        Environment.CurrentDirectory = startDir;
        Directory.Delete(dir, true);
    }

    string subject(string file)
    {
        // Subject_3 is the folder the form is expected to make when Subject_1 and pilot already
        // exist.
        return Path.Combine(dir, "Subjects", "Subject_3", file);
    }

    int stage
    {
        get { return Get<int>(form, "stage"); }
        set { Set(form, "stage", value); }
    }

    void keyDown(string control, Keys key)
    {
        // OnKeyDown is protected, so it is invoked by reflection in place of a real keystroke.
        Call(Get<Control>(form, control), "OnKeyDown", new KeyEventArgs(key));
    }

    /// <summary>
    /// Passes the first screen, which enables Previous, then enters stage s from s - 1 as Continue
    /// would, leaving out the stages between.
    /// </summary>
    void enter(int s)
    {
        Click(form, "continueBtn");
        // Continue acts on whatever the field holds, so enter(3) writes 2 and the second click
        // runs the step into stage 3.
        stage = s - 1;
        Click(form, "continueBtn");
    }

    void sample(string button, string label)
    {
        Click(form, button);
        PumpUntil(() => Get<Label>(form, label).Text == "Data Recorded");
    }

    [Test]
    public void StartMakesTheNextSubjectFolder()
    {
        Assert.That(Directory.Exists(Path.Combine(dir, "Subjects", "Subject_3")));
        Assert.That(stage, Is.EqualTo(0));
    }

    [Test]
    public void PageUpAdvancesAndPreviousGoesBack()
    {
        Click(form, "continueBtn");
        keyDown("continueBtn", Keys.PageUp);
        // From stage 1, PageUp acts as Continue and reaches stage 2, where Continue stays disabled
        // until the microphone check passes.
        Assert.That(stage, Is.EqualTo(2));
        Assert.That(Get<Button>(form, "continueBtn").Enabled, Is.False, "the microphone test comes first");

        Click(form, "previousBtn");
        Assert.That(stage, Is.EqualTo(1));
        Assert.That(Get<Button>(form, "sample1Btn").Visible, Is.False);
        Assert.That(Get<Button>(form, "continueBtn").Enabled, Is.True);
    }

    [Test]
    public void TheMicrophoneCheckWantsSilenceThenAVoice()
    {
        Click(form, "continueBtn");
        Click(form, "continueBtn");

        sample("sample1Btn", "sample1Lbl");
        sample("sample2Btn", "sample2Lbl");
        // With the variable cleared, the second sample carries no voice, so Verify answers Try
        // again, resets that label and leaves Continue disabled.
        Assert.That(Answering(() => Click(form, "verifyBtn"))[0], Does.StartWith("Try again: "));
        Assert.That(Get<Label>(form, "sample2Lbl").Text, Is.EqualTo("Data Needed"));
        Assert.That(Get<Button>(form, "continueBtn").Enabled, Is.False);

        sample("sample1Btn", "sample1Lbl");
        // Four seconds of 220 Hz and 440 Hz tones become the microphone input for the next sample.
        Environment.SetEnvironmentVariable("AUDIOCAPTURE_MIC", WriteWave(Path.Combine(dir, "voice.wav"), 1, 4, Tones(220, 3000, 440, 1500)));
        sample("sample2Btn", "sample2Lbl");
        // The saved sample is expected to hold about 3 s: 3 * 44100 = 132300 samples, give or take
        // 8820, which is 0.2 s.
        Assert.That(new WaveData(subject("test2.wav")).NumSamples, Is.EqualTo(3 * 44100).Within(8820));
        Assert.That(Answering(() => Click(form, "verifyBtn")), Is.EqualTo(new[] { "Success: Microphone attached properly" }));
        Assert.That(Get<Button>(form, "continueBtn").Enabled, Is.True);
    }

    [Test]
    public void TheSurveyWantsANumberAndWritesInfo()
    {
        enter(3);
        TextBox years = Get<TextBox>(form, "yearsBox");
        Assert.That(years.Visible);

        years.Text = "many";
        // The message box has an empty caption, which gives the leading colon; the stage stays at
        // 3 and no info.txt is written.
        Assert.That(Answering(() => Click(form, "continueBtn")), Is.EqualTo(new[] { ": You must enter a numerical value for your years of experience" }));
        Assert.That(stage, Is.EqualTo(3));
        Assert.That(File.Exists(subject("info.txt")), Is.False);

        years.Text = "2.9";
        Get<RadioButton>(form, "femaleRBtn").Checked = true;
        keyDown("yearsBox", Keys.Return);
        Assert.That(stage, Is.EqualTo(4));
        // 2.9 is stored as 2, not rounded to 3, and Return in the years box acts as Continue.
        Assert.That(File.ReadAllLines(subject("info.txt")), Is.EqualTo(new[] { "2", "female" }));
    }

    [Test]
    public void AScenarioPlaysThenRecordsTheAnswer()
    {
        enter(5);
        Assert.That(Get<Button>(form, "continueBtn").Enabled, Is.False);
        // As a passed microphone check leaves it.
        Get<Button>(form, "verifyBtn").Enabled = true;
        // Five seconds of intro slide, one of prompt, then the answer is recording.
        PumpUntil(() => stage == 7);
        // This short wait lets recording get under way before Verify, which acts as Rerecord in
        // this stage.
        Pump(300);

        Assert.That(Answering(() => Click(form, "verifyBtn")), Is.EqualTo(new[] { "Rerecord: Audio sample thrown away, restarting." }));
        Stopwatch sinceRerecord = Stopwatch.StartNew();
        Pump(500);
        Click(form, "continueBtn");
        double seconds = sinceRerecord.Elapsed.TotalSeconds;

        Assert.That(stage, Is.EqualTo(8));
        // The file holds only what was recorded after the rerecord, so its length in seconds
        // (samples divided by 44100) matches the stopwatch to within 0.3 s.
        Assert.That(new WaveData(subject("testScenario.wav")).NumSamples / 44100.0, Is.EqualTo(seconds).Within(0.3));
    }

    [Test]
    public void RestartGoesBackToTheCurrentIntroSlide()
    {
        enter(5);
        PumpUntil(() => stage == 6);
        Click(form, "previousBtn");
        Assert.That(stage, Is.EqualTo(5));
        Assert.That(Get<Timer>(form, "scenarioPlaying").Enabled, Is.False, "the prompt's polling stops");
        // Each pair gives a stage and the stage Previous returns to from it; from 16 and 19 the
        // return skips two stages, and from the others it skips one.
        foreach (int[] fromTo in new[] { new[] { 6, 5 }, new[] { 9, 8 }, new[] { 12, 11 }, new[] { 16, 14 }, new[] { 19, 17 } })
        {
            stage = fromTo[0];
            Click(form, "previousBtn");
            Assert.That(stage, Is.EqualTo(fromTo[1]), "restart at stage " + fromTo[0]);
        }
    }

    [Test]
    public void FinishStartsTheNextSubject()
    {
        enter(20);
        Assert.That(Get<Button>(form, "continueBtn").Text, Is.EqualTo("Finish"));
        // As a passed microphone check leaves them; and a deleted folder leaves a gap in the numbers.
        Get<Label>(form, "sample1Lbl").Text = Get<Label>(form, "sample2Lbl").Text = "Data Recorded";
        // With Subject_1 gone, only pilot and Subject_3 remain, yet the next subject is still
        // expected at Subject_4.
        Directory.Delete(Path.Combine(dir, "Subjects", "Subject_1"));

        Click(form, "continueBtn");
        Assert.That(stage, Is.EqualTo(0));
        Assert.That(Directory.Exists(Path.Combine(dir, "Subjects", "Subject_4")));

        // The next subject checks the microphone afresh: one sample does not enable Verify.
        Click(form, "continueBtn");
        Click(form, "continueBtn");
        sample("sample1Btn", "sample1Lbl");
        Assert.That(Get<Button>(form, "verifyBtn").Enabled, Is.False);
    }
}
