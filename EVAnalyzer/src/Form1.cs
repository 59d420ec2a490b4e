using System;
using System.Windows.Forms;

namespace EVAnalyzer
{
    public partial class Form1 : Form
    {
        private WaveData wd;

        public Form1()
        {
            InitializeComponent();
        }

        private void openBtn_Click(object sender, EventArgs e)
        {
            OpenFileDialog fileSelDlg = new OpenFileDialog();
            fileSelDlg.Filter = "Wave File(*.wav) | *.wav";
            if (fileSelDlg.ShowDialog() == DialogResult.OK)
            {
                wd = new WaveData(fileSelDlg.FileName);
                this.Text = "EV Analyzer - " + fileSelDlg.FileName;
                settings_Changed(sender, e);
            }
        }

        /// <summary>
        /// Hands the file and every input to the plot at once, then repaints it.
        /// </summary>
        private void settings_Changed(object sender, EventArgs e)
        {
            freqPlot.InitializeData(wd, (int)windowBox.Value, (int)startBox.Value, (int)freqWindowBox.Value,
                (int)freqStartBox.Value, leftChk.Checked, logChk.Checked, smoothChk.Checked, f0Chk.Checked, peaksChk.Checked);
            freqPlot.Invalidate();
        }

        private void freqPlot_MouseMove(object sender, MouseEventArgs e)
        {
            locationLbl.Text = freqPlot.getLocationData();
        }

        /// <summary>
        /// Runs after the plot's own zoom, so the frequency inputs take its new range. Both are read
        /// before either is set, because setting one hands the other's old value to the plot.
        /// </summary>
        private void freqPlot_MouseUp(object sender, MouseEventArgs e)
        {
            int freqStart = freqPlot.FreqStart, freqWindow = freqPlot.FreqWindow;
            freqStartBox.Value = freqStart;
            freqWindowBox.Value = freqWindow;
        }
    }
}
