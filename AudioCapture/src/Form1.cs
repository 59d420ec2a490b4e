/*
 * Runs a fixed sequence of slides for one participant at a time: microphone placement, two timed
 * test recordings checked by a frequency analysis, a short survey, and then five scenarios. Each
 * scenario plays an audio prompt and then records the participant's voice into that participant's
 * folder. The integer stage is the only step state: continueBtn_Click advances it and draws the
 * matching slide. That call comes from the Continue button, the Page Up and Enter keys, a one-shot
 * 5 second slide timer and a 20 ms playback poll. previousBtn_Click steps back, or from stage 5 on
 * restarts the current scenario, and finishing creates a new numbered subject folder. All audio
 * goes through one Windows MCI device under the alias MediaFile, so each step that opens it first
 * closes whatever it held.
 */
using System;
using System.IO;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Threading;

namespace AudioCapture
{
    public partial class Form1 : Form
    {
        
        /// <summary>
        /// Receives the MCI playback position on each poll in checkScenario. The capacity of 128
        /// matches the buffer length passed to mciSendString.
        /// </summary>
        StringBuilder buffer = new StringBuilder(128);
        /// <summary>
        /// Holds the position string for the end of the loaded scenario prompt. beginPlayScenario
        /// reads it once, and checkScenario compares it as text against buffer.
        /// </summary>
        StringBuilder end = new StringBuilder(128);
        /// <summary>
        /// Step of the session, from 0 (intro) to 21 (reset). Each value has one branch in
        /// continueBtn_Click, and previousBtn_Click and restartClick move it back.
        /// </summary>
        int stage = 0;
        bool test;
        /// <summary>
        /// One-shot 3 second limit on a test sample. Its tick stops and saves the recording in
        /// saveTest.
        /// </summary>
        System.Windows.Forms.Timer sampleTester;
        /// <summary>
        /// Polls playback every 20 ms to detect when the scenario prompt has ended. Each
        /// beginPlayScenario call replaces it with a new instance.
        /// </summary>
        System.Windows.Forms.Timer scenarioPlaying;
        /// <summary>
        /// One-shot 5 second timer for the intro slides at stages 5, 8, 11, 14 and 17. A new
        /// instance is made at each of those stages.
        /// </summary>
        System.Windows.Forms.Timer nextSlideTimer;
        /// <summary>
        /// Which test sample is recording: 0 for none, or 1 or 2. saveTest uses it to pick the
        /// label, the button and the file name test1.wav or test2.wav.
        /// </summary>
        int sampleOn;
        int subjectID;
        /// <summary>
        /// Index 0 to 4 of the scenario prompt to play, used to build the Audio\scenarioN.wav path.
        /// </summary>
        int scenarioOn;
        /// <summary>
        /// Folder of the current participant. Every saved recording and info.txt are written here.
        /// </summary>
        DirectoryInfo SubjectDirectory;
        /// <summary>
        /// Working directory captured at start. The Audio and Subjects paths are built from it, so
        /// a later change of current directory does not move them.
        /// </summary>
        string initialPath;

        /// <summary>
        /// constructor: sets up environment, does other stuff
        /// </summary>
        public Form1()
        {
            scenarioOn = 0;
            initialPath = Environment.CurrentDirectory;
            // Must run after initialPath is set, because the subject folder path is built from it.
            // It touches no controls, so it can run before InitializeComponent.
            generateNewSubject();
            test = false;
        
            InitializeComponent();
            sampleOn = 0;
            // The sample timer is created once and shared by both sample buttons. Each Start
            // begins a full 3000 ms wait.
            sampleTester = new System.Windows.Forms.Timer();
            sampleTester.Interval = 3000;
            sampleTester.Tick += new System.EventHandler(saveTest);
            
            // Stretching makes each slide fill the form-sized picture box, whatever the image's
            // own size.
            pb1.SizeMode = PictureBoxSizeMode.StretchImage;
        }

        /// <summary>
        /// Starts the playback of different timing's scenarios, user instructions
        /// </summary>
        private void beginPlayScenario()
        {
            // Frees the alias first, because it may still hold the last recording or prompt, and
            // the alias must be free before it can be opened again.
            String commandStr = "Close MediaFile";
            WinMM.mciSendString(commandStr, null, 0, IntPtr.Zero);

            // For example, scenarioOn 2 opens <initialPath>\Audio\scenario2.wav. The quotes keep a
            // path with spaces in one piece.
            commandStr = "Open \"" + initialPath + "\\Audio\\scenario" + scenarioOn + ".wav\" alias MediaFile";
            WinMM.mciSendString(commandStr, null, 0, IntPtr.Zero);

            // Seeking to the end and reading the position there gives the prompt's length in the
            // device's current time format. That length is kept in end for checkScenario to match.
            commandStr = "seek MediaFile to end";
            WinMM.mciSendString(commandStr, null, 0, IntPtr.Zero);

            commandStr = "status MediaFile position";
            WinMM.mciSendString(commandStr, end, 128, IntPtr.Zero);
            // Returns to the start so the whole prompt plays.
            commandStr = "seek MediaFile to start";

            WinMM.mciSendString(commandStr, null, 0, IntPtr.Zero);

            commandStr = "Play MediaFile";
            WinMM.mciSendString(commandStr, null, 0, IntPtr.Zero);

            // Once the position equals end, the poll calls continueBtn_Click, which moves the
            // session from the scenario stage to its recording stage.
            scenarioPlaying = new System.Windows.Forms.Timer();
            scenarioPlaying.Tick += new System.EventHandler(checkScenario);
            scenarioPlaying.Interval = 20;
            scenarioPlaying.Start();
        }

        /// <summary>
        /// Finds the next unused directory number and creates
        /// a new directory for the test subject.
        /// </summary>
        private void generateNewSubject()
        {
            DirectoryInfo subjectsDir = new DirectoryInfo(initialPath + "\\Subjects");
            // The new number is the count of existing subfolders of any name, plus one, or the
            // next one up whose folder does not exist yet. For example, three folders give
            // Subject_4. The Subjects folder must already exist, or GetDirectories throws.
            subjectID = subjectsDir.GetDirectories().Length + 1;
            while (Directory.Exists(initialPath + "\\Subjects\\Subject_" + subjectID)) subjectID++;

            // The loop above has picked a number whose folder does not exist yet, so this creates
            // a fresh folder.
            Directory.CreateDirectory(initialPath+"\\Subjects\\Subject_" + subjectID);

            SubjectDirectory = new DirectoryInfo(initialPath + "\\Subjects\\Subject_" + subjectID);
        }

        /// <summary>
        /// Tick handler of scenarioPlaying. Playback counts as finished only when the reported
        /// position string exactly equals the one captured at the end. The timer is stopped first
        /// so that a later tick cannot advance the stage a second time.
        /// </summary>
        private void checkScenario(object sender, EventArgs e)
        {
            string commandStr = "status MediaFile position";
            WinMM.mciSendString(commandStr, buffer, 128, IntPtr.Zero);

            if (end.ToString().Equals(buffer.ToString()))
            {
                scenarioPlaying.Stop();
                continueBtn_Click(sender, e);
            }
        }

        /// <summary>
        /// Tick handler of nextSlideTimer. Stopping the timer makes it fire once, so each intro
        /// slide advances the session by one stage after 5 seconds, to its scenario playback stage.
        /// </summary>
        private void nextSlide(object sender, EventArgs e)
        {
            nextSlideTimer.Stop();
            continueBtn_Click(sender, e);
        }

        /// <summary>
        /// Dictates action to take for each stage
        /// </summary>
        private void continueBtn_Click(object sender, EventArgs e)
        {
            // Every caller goes through this increment, so the branch that runs is the one for the
            // new value. A branch that rejects input, as stage 4 does, must undo the increment.
            stage++;  //Ready to load image for next stage

            //Start microphone attachment
            if (stage == 1)
            {
                pb1.Image = AudioCapture.Properties.Resources.MicAttach;
                // From here on, previousBtn_Click can step back.
                previousBtn.Enabled = true;
            }

            //End microphone attachment
            if (stage == 2)
            {
                pb1.Image = AudioCapture.Properties.Resources.AttachTest;
                verifyBtn.Visible = true;
                sample2Lbl.Visible = true;
                sample2Btn.Visible = true;
                sample1Lbl.Visible = true;
                sample1Btn.Visible = true;
                // Continue stays off until verifyBtn_Click accepts both samples.
                continueBtn.Enabled = false;
            }

            //End testing of microphone + start questions
            if (stage == 3)
            {
                pb1.Image = AudioCapture.Properties.Resources.Survey;
                verifyBtn.Visible = false;
                sample2Lbl.Visible = false;
                sample2Btn.Visible = false;
                sample1Lbl.Visible = false;
                sample1Btn.Visible = false;
                continueBtn.Enabled = true;

                // The survey fields go live here. Pressing Enter in any of them triggers the next
                // call through yearsBox_KeyDown.
                yearsBox.Visible = true;
                yearsLbl.Visible = true;
                maleRBtn.Visible = true;
                femaleRBtn.Visible = true;
            }

            // Proceed from generic survey to scenario instructions 
            if (stage == 4)
            {
                // Do not proceed until years of experience entered
                double years = 0;
                // Double.Parse uses the current culture and throws on empty or non-numeric text.
                // The catch puts stage back to 3, so the survey stays up and the next Continue
                // checks it again.
                try
                {
                    years = Double.Parse(yearsBox.Text);
                }
                catch (Exception e2)
                {
                    --stage;
                    MessageBox.Show("You must enter a numerical value for your years of experience");
                    return;
                }

                // Opens info.txt for writing on every pass, so going back to the survey and
                // continuing again writes it anew. Years are cast to int, so 4.7 is stored as 4,
                // and the sex goes on a second line.
                StreamWriter sw = new StreamWriter(SubjectDirectory.FullName + "\\info.txt");
                sw.WriteLine((int)years);
                if (maleRBtn.Checked) sw.WriteLine("male");
                else sw.WriteLine("female");
                sw.Close();
    
                pb1.Image = AudioCapture.Properties.Resources.SceneDesc;

                yearsBox.Visible = false;
                yearsLbl.Visible = false;
                maleRBtn.Visible = false;
                femaleRBtn.Visible = false;
            }

            //first scenario test
            if (stage == 5)
            {
                // From here on, the previous button restarts the current scenario through
                // restartClick instead of stepping back.
                previousBtn.Text = "Restart";
                continueBtn.Enabled = false;
                pb1.Image = AudioCapture.Properties.Resources.TestIntroScene_copy;
                // After 5 seconds, nextSlide moves on to stage 6.
                nextSlideTimer = new System.Windows.Forms.Timer();
                nextSlideTimer.Interval = 5000;
                nextSlideTimer.Tick += new System.EventHandler(nextSlide);
                nextSlideTimer.Start();
            }
            if (stage == 6)
            {
                continueBtn.Enabled = false;
                pb1.Image = AudioCapture.Properties.Resources.scenario0_copy;
                scenarioOn = 0;
                // Continue stays disabled while the prompt plays. checkScenario advances to stage
                // 7 when playback reaches the end.
                beginPlayScenario();
            }

            //first scenario and recording of voice
            if (stage == 7)
            {
                continueBtn.Enabled = true;
                verifyBtn.Visible = true;
                // From here on, verifyBtn_Click calls resetRecordingClick instead of checking the
                // samples.
                verifyBtn.Text = "Rerecord";
                String commandStr = "Close MediaFile";
                WinMM.mciSendString(commandStr, null, 0, IntPtr.Zero);

                // Opens a new, unnamed wave device set to 16 bits, 44100 Hz and two channels. The
                // recording runs until stage 8 stops and saves it.
                commandStr = "Open new type waveaudio alias MediaFile";
                WinMM.mciSendString(commandStr, null, 0, IntPtr.Zero);

                commandStr = "set MediaFile bitspersample 16";
                WinMM.mciSendString(commandStr, null, 0, IntPtr.Zero);

                commandStr = "set MediaFile samplespersec 44100";
                WinMM.mciSendString(commandStr, null, 0, IntPtr.Zero);

                commandStr = "set MediaFile channels 2";
                WinMM.mciSendString(commandStr, null, 0, IntPtr.Zero);

                commandStr = "record MediaFile";
                WinMM.mciSendString(commandStr, null, 0, IntPtr.Zero);
                pb1.Image = AudioCapture.Properties.Resources.scenario0End_copy;
            }
            //first scenario and recording of voice
            if (stage == 8)
            {
                continueBtn.Enabled = false;
                verifyBtn.Visible = false;

                // Blocks the UI thread for 750 ms while the recording is still running, so the
                // take goes on 750 ms past the click before it is stopped.
                Thread.Sleep(750);
                String commandStr = "stop MediaFile";
                WinMM.mciSendString(commandStr, null, 0, IntPtr.Zero);

                // The take must be saved before close, which releases the device. It goes to
                // testScenario.wav in the subject folder.
                commandStr = "save MediaFile \""+SubjectDirectory.FullName+"\\testScenario.wav\"";
                WinMM.mciSendString(commandStr, null, 0, IntPtr.Zero);

                commandStr = "close MediaFile";
                WinMM.mciSendString(commandStr, null, 0, IntPtr.Zero);


                previousBtn.Text = "Restart";
                pb1.Image = AudioCapture.Properties.Resources.IntroScene1_copy;
                // Same one-shot slide timer as in stage 5; nextSlide moves the session to stage 9.
                nextSlideTimer = new System.Windows.Forms.Timer();
                nextSlideTimer.Interval = 5000;
                nextSlideTimer.Tick += new System.EventHandler(nextSlide);
                nextSlideTimer.Start();
            }
            if (stage == 9)
            {
                continueBtn.Enabled = false;
                pb1.Image = AudioCapture.Properties.Resources.scenario1_copy;
                // Selects Audio\scenario1.wav. checkScenario then advances to stage 10.
                scenarioOn = 1;
                beginPlayScenario();
            }

            //second scenario and recording of voice
            if (stage == 10)
            {
                // Same recording setup as stage 7. verifyBtn keeps the Rerecord text set there.
                continueBtn.Enabled = true;
                verifyBtn.Visible = true;
                
                String commandStr = "Close MediaFile";
                WinMM.mciSendString(commandStr, null, 0, IntPtr.Zero);

                commandStr = "Open new type waveaudio alias MediaFile";
                WinMM.mciSendString(commandStr, null, 0, IntPtr.Zero);

                commandStr = "set MediaFile bitspersample 16";
                WinMM.mciSendString(commandStr, null, 0, IntPtr.Zero);

                commandStr = "set MediaFile samplespersec 44100";
                WinMM.mciSendString(commandStr, null, 0, IntPtr.Zero);

                commandStr = "set MediaFile channels 2";
                WinMM.mciSendString(commandStr, null, 0, IntPtr.Zero);

                commandStr = "record MediaFile";
                WinMM.mciSendString(commandStr, null, 0, IntPtr.Zero);
                pb1.Image = AudioCapture.Properties.Resources.scenario1End_copy;
            }
            //second scenario and recording of voice
            if (stage == 11)
            {
                continueBtn.Enabled = false;
                verifyBtn.Visible = false;
                
                Thread.Sleep(750);
                String commandStr = "stop MediaFile";
                WinMM.mciSendString(commandStr, null, 0, IntPtr.Zero);

                // Scenarios 1 to 4 are saved as ScenarioN.wav, while scenario 0 went to
                // testScenario.wav.
                commandStr = "save MediaFile \"" + SubjectDirectory.FullName + "\\Scenario1.wav\"";
                WinMM.mciSendString(commandStr, null, 0, IntPtr.Zero);

                commandStr = "close MediaFile";
                WinMM.mciSendString(commandStr, null, 0, IntPtr.Zero);


                previousBtn.Text = "Restart";
                pb1.Image = AudioCapture.Properties.Resources.IntroScene2_copy;
                nextSlideTimer = new System.Windows.Forms.Timer();
                nextSlideTimer.Interval = 5000;
                nextSlideTimer.Tick += new System.EventHandler(nextSlide);
                nextSlideTimer.Start();
            }
            if (stage == 12)
            {
                continueBtn.Enabled = false;
                pb1.Image = AudioCapture.Properties.Resources.scenario2_copy;
                // Third prompt. Its end leads to the recording in stage 13.
                scenarioOn = 2;
                beginPlayScenario();
            }

            //third scenario and recording of voice
            if (stage == 13)
            {
                // Recording for scenario 2, saved at stage 14.
                continueBtn.Enabled = true;
                verifyBtn.Visible = true;

                String commandStr = "Close MediaFile";
                WinMM.mciSendString(commandStr, null, 0, IntPtr.Zero);

                commandStr = "Open new type waveaudio alias MediaFile";
                WinMM.mciSendString(commandStr, null, 0, IntPtr.Zero);

                commandStr = "set MediaFile bitspersample 16";
                WinMM.mciSendString(commandStr, null, 0, IntPtr.Zero);

                commandStr = "set MediaFile samplespersec 44100";
                WinMM.mciSendString(commandStr, null, 0, IntPtr.Zero);

                commandStr = "set MediaFile channels 2";
                WinMM.mciSendString(commandStr, null, 0, IntPtr.Zero);

                commandStr = "record MediaFile";
                WinMM.mciSendString(commandStr, null, 0, IntPtr.Zero);
                pb1.Image = AudioCapture.Properties.Resources.scenario2End_copy;
            }
            //third scenario and recording of voice
            if (stage == 14)
            {
                continueBtn.Enabled = false;
                verifyBtn.Visible = false;
                
                Thread.Sleep(750);
                String commandStr = "stop MediaFile";
                WinMM.mciSendString(commandStr, null, 0, IntPtr.Zero);

                // Saves the third voice take as Scenario2.wav in the subject folder.
                commandStr = "save MediaFile \"" + SubjectDirectory.FullName + "\\Scenario2.wav\"";
                WinMM.mciSendString(commandStr, null, 0, IntPtr.Zero);

                commandStr = "close MediaFile";
                WinMM.mciSendString(commandStr, null, 0, IntPtr.Zero);


                previousBtn.Text = "Restart";
                pb1.Image = AudioCapture.Properties.Resources.IntroScene3_copy;
                nextSlideTimer = new System.Windows.Forms.Timer();
                nextSlideTimer.Interval = 5000;
                nextSlideTimer.Tick += new System.EventHandler(nextSlide);
                nextSlideTimer.Start();
            }
            if (stage == 15)
            {
                continueBtn.Enabled = false;
                pb1.Image = AudioCapture.Properties.Resources.scenario3_copy;
                // Fourth prompt, Audio\scenario3.wav. Its end leads to stage 16.
                scenarioOn = 3;
                beginPlayScenario();
            }

            //fourth scenario and recording of voice
            if (stage == 16)
            {
                // Recording for scenario 3, saved at stage 17.
                continueBtn.Enabled = true;
                verifyBtn.Visible = true;

                String commandStr = "Close MediaFile";
                WinMM.mciSendString(commandStr, null, 0, IntPtr.Zero);

                commandStr = "Open new type waveaudio alias MediaFile";
                WinMM.mciSendString(commandStr, null, 0, IntPtr.Zero);

                commandStr = "set MediaFile bitspersample 16";
                WinMM.mciSendString(commandStr, null, 0, IntPtr.Zero);

                commandStr = "set MediaFile samplespersec 44100";
                WinMM.mciSendString(commandStr, null, 0, IntPtr.Zero);

                commandStr = "set MediaFile channels 2";
                WinMM.mciSendString(commandStr, null, 0, IntPtr.Zero);

                commandStr = "record MediaFile";
                WinMM.mciSendString(commandStr, null, 0, IntPtr.Zero);
                pb1.Image = AudioCapture.Properties.Resources.scenario3End_copy;
            }
            //fourth scenario and recording of voice
            if (stage == 17)
            {
                continueBtn.Enabled = false;
                verifyBtn.Visible = false;
                
                Thread.Sleep(750);
                String commandStr = "stop MediaFile";
                WinMM.mciSendString(commandStr, null, 0, IntPtr.Zero);

                // Saves the fourth voice take as Scenario3.wav.
                commandStr = "save MediaFile \"" + SubjectDirectory.FullName + "\\Scenario3.wav\"";
                WinMM.mciSendString(commandStr, null, 0, IntPtr.Zero);

                commandStr = "close MediaFile";
                WinMM.mciSendString(commandStr, null, 0, IntPtr.Zero);


                previousBtn.Text = "Restart";
                pb1.Image = AudioCapture.Properties.Resources.IntroScene4_copy;
                nextSlideTimer = new System.Windows.Forms.Timer();
                nextSlideTimer.Interval = 5000;
                nextSlideTimer.Tick += new System.EventHandler(nextSlide);
                nextSlideTimer.Start();
            }
            if (stage == 18)
            {
                continueBtn.Enabled = false;
                pb1.Image = AudioCapture.Properties.Resources.scenario4_copy;
                // Last prompt, Audio\scenario4.wav. Its end leads to the recording in stage 19.
                scenarioOn = 4;
                beginPlayScenario();
            }

            //fifth scenario and recording of voice
            if (stage == 19)
            {
                // Recording for scenario 4, saved at stage 20.
                continueBtn.Enabled = true;
                verifyBtn.Visible = true;

                String commandStr = "Close MediaFile";
                WinMM.mciSendString(commandStr, null, 0, IntPtr.Zero);

                commandStr = "Open new type waveaudio alias MediaFile";
                WinMM.mciSendString(commandStr, null, 0, IntPtr.Zero);

                commandStr = "set MediaFile bitspersample 16";
                WinMM.mciSendString(commandStr, null, 0, IntPtr.Zero);

                commandStr = "set MediaFile samplespersec 44100";
                WinMM.mciSendString(commandStr, null, 0, IntPtr.Zero);

                commandStr = "set MediaFile channels 2";
                WinMM.mciSendString(commandStr, null, 0, IntPtr.Zero);

                commandStr = "record MediaFile";
                WinMM.mciSendString(commandStr, null, 0, IntPtr.Zero);
                pb1.Image = AudioCapture.Properties.Resources.scenario4End_copy;
            }
            //fifth scenario and recording of voice
            if (stage == 20)
            {
                verifyBtn.Visible = false;
                

                // The 750 ms wait works as in the earlier save stages. Scenario4.wav is the last
                // file written for this participant.
                Thread.Sleep(750);
                String commandStr = "stop MediaFile";
                WinMM.mciSendString(commandStr, null, 0, IntPtr.Zero);

                commandStr = "save MediaFile \"" + SubjectDirectory.FullName + "\\Scenario4.wav\"";
                WinMM.mciSendString(commandStr, null, 0, IntPtr.Zero);

                commandStr = "close MediaFile";
                WinMM.mciSendString(commandStr, null, 0, IntPtr.Zero);


                // The previous button is disabled because restartClick maps no stage above 19.
                // Continue stays enabled so Finish can reach stage 21.
                previousBtn.Enabled = false;
                continueBtn.Text = "Finish";
                pb1.Image = AudioCapture.Properties.Resources.end_copy;
            }
            //Reset environment
            if (stage == 21)
            {
                // verifyBtn is already hidden. Disabling it and restoring its text here means
                // stage 2 shows it off until both new samples are recorded.
                verifyBtn.Enabled = false;
                verifyBtn.Text = "Verify";
                // The sample labels record which tests are done, so they start again for the next
                // subject, as does the previous button's text.
                sample1Lbl.Text = "Data Needed";
                sample1Lbl.ForeColor = Color.Black;
                sample1Btn.Text = "Sample";
                sample2Lbl.Text = "Data Needed";
                sample2Lbl.ForeColor = Color.Black;
                sample2Btn.Text = "Sample";
                previousBtn.Text = "<- Previous";
                // Set to 0 rather than left for the increment, so the next Continue makes it 1 and
                // shows the microphone slide.
                stage = 0;
                scenarioOn = 0;
                continueBtn.Text = "Continue";
                // The new numbered folder is made right away, so the next participant's files
                // never land in this one.
                generateNewSubject();
                sampleOn = 0;
                pb1.Image = AudioCapture.Properties.Resources.Intro;
            }

        }

        /// <summary>
        /// Called when the subject chooses to rerecord the sample.
        /// </summary>
        private void resetRecordingClick(object sender, EventArgs e)
        {
            // Stopping and closing without a save discards the current take. The stage does not
            // change, so the next Continue saves only the new take under that stage's file name.
            string commandStr = "stop MediaFile";
            WinMM.mciSendString(commandStr, null, 0, IntPtr.Zero);

            commandStr = "close MediaFile";
            WinMM.mciSendString(commandStr, null, 0, IntPtr.Zero);

            // Same 16-bit, 44100 Hz, two-channel setup as the recording stages.
            commandStr = "Open new type waveaudio alias MediaFile";
            WinMM.mciSendString(commandStr, null, 0, IntPtr.Zero);

            commandStr = "set MediaFile bitspersample 16";
            WinMM.mciSendString(commandStr, null, 0, IntPtr.Zero);

            commandStr = "set MediaFile samplespersec 44100";
            WinMM.mciSendString(commandStr, null, 0, IntPtr.Zero);

            commandStr = "set MediaFile channels 2";
            WinMM.mciSendString(commandStr, null, 0, IntPtr.Zero);

            commandStr = "record MediaFile";
            WinMM.mciSendString(commandStr, null, 0, IntPtr.Zero);

            MessageBox.Show("Audio sample thrown away, restarting.", "Rerecord");
        }

        private void restartClick(object sender, EventArgs e)
        {
            // The timer is not null here, because this method is reached only at stage 5 or later
            // and stage 5 creates it. Stopping it keeps a pending intro slide from advancing after
            // the restart. A prompt that is still playing stops being polled as well.
            nextSlideTimer.Stop();
            if (scenarioPlaying != null) scenarioPlaying.Stop();
            // Stopping and closing without a save discards any prompt or recording in progress.
            // Takes saved at earlier stages stay on disk.
            string commandStr = "stop MediaFile";
            WinMM.mciSendString(commandStr, null, 0, IntPtr.Zero);

            commandStr = "close MediaFile";
            WinMM.mciSendString(commandStr, null, 0, IntPtr.Zero);

            // Only stages 5 to 19 are mapped back, each to the stage just before the current intro
            // slide. The continueBtn_Click call below then adds one, so the participant lands on
            // that intro again. For example, restarting during stage 9 sets stage 7, and the call
            // shows the scenario 1 intro at stage 8.
            if (stage >= 5 && stage <= 7) stage = 4;
            if (stage >= 8 && stage <= 10) stage = 7;
            if (stage >= 11 && stage <= 13) stage = 10;
            if (stage >= 14 && stage <= 16) stage = 13;
            if (stage >= 17 && stage <= 19) stage = 16;

            // Runs with stage set just before an intro slide, so that slide's 5 second timer
            // starts again and the scenario plays again from the start.
            continueBtn_Click(sender, e);
        }

        /// <summary>
        /// Called by back button, reverts to previous instructions
        /// </summary>
        private void previousBtn_Click(object sender, EventArgs e)
        {
            //reset for restarts
            if (stage>=5)
            {
                restartClick(sender, e);
            }
            else
            {
                // Before stage 5, stepping back only redraws the earlier slide. The clamp keeps
                // stage at 0 if the button fires on the intro.
                stage--;
                if (stage < 0) stage = 0;

                //instructions before data sampling in which you reset no matter what
                if (stage == 0)
                {
                    pb1.Image = AudioCapture.Properties.Resources.Intro;
                    previousBtn.Enabled = false;
                }


                //instructions during data sampling in which you reset based on condition
                if (stage == 1)
                {
                    // Leaving the sample check hides its controls and re-enables Continue, which
                    // stage 2 had turned off.
                    pb1.Image = AudioCapture.Properties.Resources.MicAttach;
                    verifyBtn.Visible = false;
                    sample2Lbl.Visible = false;
                    sample2Btn.Visible = false;
                    sample1Lbl.Visible = false;
                    sample1Btn.Visible = false;
                    continueBtn.Enabled = true;
                }
                if (stage == 2)
                {
                    // Coming back from the survey turns Continue off again, so Verify has to
                    // succeed once more. The sample labels keep their last state.
                    pb1.Image = AudioCapture.Properties.Resources.AttachTest;
                    verifyBtn.Visible = true;
                    sample2Lbl.Visible = true;
                    sample2Btn.Visible = true;
                    sample1Lbl.Visible = true;
                    sample1Btn.Visible = true;
                    continueBtn.Enabled = false;

                    yearsBox.Visible = false;
                    yearsLbl.Visible = false;
                    maleRBtn.Visible = false;
                    femaleRBtn.Visible = false;
                }
                if (stage == 3)
                {
                    // Stepping back from stage 4 shows the survey with the values already entered.
                    // info.txt is written again on the next Continue.
                    pb1.Image = AudioCapture.Properties.Resources.Survey;
                    yearsBox.Visible = true;
                    yearsLbl.Visible = true;
                    maleRBtn.Visible = true;
                    femaleRBtn.Visible = true;
                }
            }
        }

        /// <summary>
        /// Sample button for microphone attachment verification, test1
        /// </summary>
        private void sample1Btn_Click(object sender, EventArgs e)
        {
            // Any click disables Verify. saveTest enables it again only when both sample labels
            // read Data Recorded.
            verifyBtn.Enabled = false;
            // The button text is the toggle state: it reads Cancel while this sample records, and
            // Sample or Resample otherwise.
            if (sample1Btn.Text.Equals("Cancel"))
            {
                // Stopping the timer keeps saveTest from saving this sample. The label becomes
                // Cancelled, which keeps Verify off until the sample is redone.
                sampleTester.Stop();
                sample1Lbl.Text = "Cancelled";
                sample1Lbl.ForeColor = Color.Black;
                sample1Btn.Text = "Sample";
                sample2Btn.Enabled = true;
            }
            else
            {
                sampleOn = 1;
                sample1Btn.Text = "Cancel";
                // The other sample button is disabled because both samples share the MediaFile
                // alias and the timer.
                sample2Btn.Enabled = false;
                sample1Lbl.Text = "Recording";
                sample1Lbl.ForeColor = Color.Red;
                String commandStr = "Close MediaFile";
                WinMM.mciSendString(commandStr, null, 0, IntPtr.Zero);

                commandStr = "Open new type waveaudio alias MediaFile";
                WinMM.mciSendString(commandStr, null, 0, IntPtr.Zero);

                commandStr = "set MediaFile bitspersample 16";
                WinMM.mciSendString(commandStr, null, 0, IntPtr.Zero);

                commandStr = "set MediaFile samplespersec 44100";
                WinMM.mciSendString(commandStr, null, 0, IntPtr.Zero);

                commandStr = "set MediaFile channels 2";
                WinMM.mciSendString(commandStr, null, 0, IntPtr.Zero);

                commandStr = "record MediaFile";
                WinMM.mciSendString(commandStr, null, 0, IntPtr.Zero);

                // After 3000 ms, saveTest stops the recording and saves it as test1.wav.
                sampleTester.Start();
            }
                        
        }
        /// <summary>
        /// Sample button for microphone attachment verification, test 2
        /// </summary>
        private void sample2Btn_Click(object sender, EventArgs e)
        {
            verifyBtn.Enabled = false;
            if (sample2Btn.Text.Equals("Cancel"))
            {
                sampleTester.Stop();
                sample2Lbl.Text = "Cancelled";
                sample2Lbl.ForeColor = Color.Black;
                sample2Btn.Text = "Sample";

                sample1Btn.Enabled = true;
            }
            else
            {
                // Mirrors sample1Btn_Click for the second test, whose take saveTest writes to
                // test2.wav.
                sampleOn = 2;
                sample2Btn.Text = "Cancel";
                sample1Btn.Enabled = false;
                sample2Lbl.Text = "Recording";
                sample2Lbl.ForeColor = Color.Red;


                String commandStr = "Close MediaFile";
                WinMM.mciSendString(commandStr, null, 0, IntPtr.Zero);

                commandStr = "Open new type waveaudio alias MediaFile";
                WinMM.mciSendString(commandStr, null, 0, IntPtr.Zero);

                commandStr = "set MediaFile bitspersample 16";
                WinMM.mciSendString(commandStr, null, 0, IntPtr.Zero);

                commandStr = "set MediaFile samplespersec 44100";
                WinMM.mciSendString(commandStr, null, 0, IntPtr.Zero);

                commandStr = "set MediaFile channels 2";
                WinMM.mciSendString(commandStr, null, 0, IntPtr.Zero);

                commandStr = "record MediaFile";
                WinMM.mciSendString(commandStr, null, 0, IntPtr.Zero);
                sampleTester.Start();
            }
        }

        /// <summary>
        /// Called to after timer ticks from recording for data sampling
        /// </summary>
        private void saveTest(object sender, EventArgs e)
        {
            // Stopped first so that each Start leads to at most one save.
            sampleTester.Stop();
            Label sampleLbl = sample1Lbl;
            Button sampleBtn = sample1Btn;
            string commandStr;
            // With no sample started, nothing is saved.
            if (sampleOn==0)
                return;
            // For sampleOn 1, the first-sample controls chosen above stay selected.
            if (sampleOn==2)
            {
                sampleLbl = sample2Lbl;
                sampleBtn = sample2Btn;
            }
            commandStr = "stop MediaFile";
            WinMM.mciSendString(commandStr, null, 0, IntPtr.Zero);

            // For example, sampleOn 2 saves test2.wav in the subject folder.
            commandStr = "save MediaFile \""+SubjectDirectory.FullName +"\\test"+sampleOn+".wav\"";
            WinMM.mciSendString(commandStr, null, 0, IntPtr.Zero);

            commandStr = "close MediaFile";
            WinMM.mciSendString(commandStr, null, 0, IntPtr.Zero);

            // Both the Verify check below and verifyBtn_Click read this label text. The Resample
            // button text lets the participant take the sample again.
            sampleLbl.Text = "Data Recorded";
            sampleBtn.Text = "Resample";
            sampleLbl.ForeColor = Color.Blue;
            // Both buttons are usable again once the shared device is closed.
            sample1Btn.Enabled = true;
            sample2Btn.Enabled = true;

            // Both samples must read Data Recorded before Verify is enabled.
            if (sample1Lbl.Text.Equals("Data Recorded")
                &&sample2Lbl.Text.Equals("Data Recorded"))
            {
                verifyBtn.Enabled = true;
            }
        }
        /// <summary>
        /// Gets called simply to prevent prints from going to console
        /// </summary>
        private void ignoreFProg(Object sender, FourierTickArgs fta)
        { }

        /// <summary>
        /// Called after sample, checks to see if signal is low enough
        /// </summary>
        private void verifyBtn_Click(object sender, EventArgs e)
        {
            // From stage 7 on, this button is labelled Rerecord and restarts the current take
            // instead of checking samples.
            if (stage>6)
            {
                resetRecordingClick(sender, e);
                return;
            }
            WaveData wd = new WaveData(SubjectDirectory.FullName + "\\test" + 1 + ".wav");
            // Progress events from the analysis go to ignoreFProg, which does nothing with them.
            wd.FProgress += ignoreFProg;
            Point_D_3 res = wd.getFundFreq(wd.NumSamples, 0, wd.NumSamples / 10, true, false);

            WaveData wd2 = new WaveData(SubjectDirectory.FullName + "\\test" + 2 + ".wav");
            wd2.FProgress += ignoreFProg;
            Point_D_3 res2 = wd2.getFundFreq(wd2.NumSamples, 0, wd2.NumSamples / 10, true, false);

            // Accepts only when test 1 shows zero amplitude and test 2 has Hz above 100 with
            // amplitude above 500. For example, test 1 (0,0) with test 2 (180,900) passes, while
            // test 2 (90,900) fails.
            if (res.Amplitude == 0 && res2.Hz>100 && res2.Amplitude > 500 )
            {
                MessageBox.Show("Microphone attached properly", "Success");
                // At stage 2, this is the only place that re-enables Continue.
                continueBtn.Enabled = true;
            }
            else
            {
                MessageBox.Show("Reposition the microphone, and resample your voice, stats:\n\n" +
                    "\tTest 1:\t\t(" + res.Hz + "," + res.Amplitude + ")\n" +
                    "\tTest 2:\t\t(" + res2.Hz + "," + res2.Amplitude + ")", "Try again");
                // On failure, both samples return to Data Needed and Verify is disabled, so both
                // must be recorded again.
                sample1Lbl.Text = "Data Needed";
                sample1Lbl.ForeColor = Color.Black;
                sample1Btn.Text = "Sample";

                sample2Lbl.Text = "Data Needed";
                sample2Lbl.ForeColor = Color.Black;
                sample2Btn.Text = "Sample";
                verifyBtn.Enabled = false;
            }
        }

        /// <summary>
        /// Wired to the years box and both radio buttons. Enter acts as Continue, which at stage 3
        /// leads into the survey check of stage 4.
        /// </summary>
        private void yearsBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Return)
                continueBtn_Click(sender, null);
        }

        /// <summary>
        /// Wired to every button on the form. Page Up with no modifiers, since KeyData must match
        /// exactly, acts as Continue.
        /// </summary>
        private void Continue_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Prior)
                continueBtn_Click(sender, null);
        }
    }
}
