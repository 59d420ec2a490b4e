/*
 * Draws a frequency spectrum of part of a WaveData's samples as one vertical bar per pixel column,
 * with optional markers for the fundamental and for peaks. The analysis settings live in fields.
 * Each property setter, and the bulk InitializeData overload, calls InitializeData, which
 * recomputes samples, F0Loc and peaks for OnPaint to draw. The mouse handlers share zoomX, selLoc1
 * and selLoc2: pressing the left button records a frequency, dragging highlights a range of
 * columns, and releasing narrows freqStart and freqWindow to the dragged range. Cursor movement
 * also updates mX and mY, which getLocationData formats.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace EVAnalyzer
{
    public partial class FreqPlot : UserControl
    {
        /// <summary>
        /// mX is the frequency under the cursor, and mY is the cursor height as a fraction of the
        /// control, 0 at the bottom and 1 at the top.
        /// </summary>
        private double mX, mY; //mouse location
        private double[] samples;
        /// <summary>
        /// Pixel column of the fundamental marker; -1 means none, and OnPaint skips any value
        /// outside 0 to Width.
        /// </summary>
        private int F0Loc;
        private int window, start;
        private int freqWindow,freqStart;

        public double MX
        {
            get { return mX; }
        }
        public double MY
        {
            get { return mY; }
        }
        private bool leftChannel;
        /// <summary>
        /// zoomX is a frequency and selLoc1 and selLoc2 are pixel columns; -1 in each means no drag
        /// is in progress.
        /// </summary>
        private int zoomX = -1, selLoc1=-1, selLoc2=-1;
        /// <summary>
        /// smoothed, showF0 and showPeaks are set only through the bulk InitializeData overload.
        /// </summary>
        private bool logMag,smoothed,showF0,showPeaks;
        private WaveData wd;
        private int[] peaks;

        /// <summary>
        /// Every setter here recomputes the drawing data at once, so setting several properties in
        /// a row repeats that work; the bulk InitializeData overload assigns all fields and
        /// recomputes once.
        /// </summary>
        public int Window
        {
            get { return window; }
            set { window = value; InitializeData(); }
        }

        public int Start
        {
            get { return start; }
            set { start = value; InitializeData(); }
        }
        public int FreqWindow
        {
            get { return freqWindow; }
            set { freqWindow = value; InitializeData(); }
        }
        public int FreqStart
        {
            get { return freqStart; }
            set { freqStart = value; InitializeData();}
        }
        public WaveData WData
        {
            get { return wd; }
            set { wd = value; InitializeData();}
        }

        public bool IsLeftChannel
        {
            get { return leftChannel; }
            set { leftChannel = value; InitializeData(); }
        }

        public FreqPlot()
        {
            F0Loc = -1;
            showF0 = false;
            logMag = false;
            showPeaks = false;

            samples = new double[0];
            peaks = new int[0];

            InitializeComponent();

            this.BorderStyle = BorderStyle.Fixed3D;
            this.ForeColor = Color.Black;
            this.BackColor = Color.White;

            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.UserPaint, true);

            this.MouseMove += new MouseEventHandler(updateLocation);
            this.MouseDown += new MouseEventHandler(beginZoom);
            this.MouseUp += new MouseEventHandler(zoomIn);
        }

        private void beginZoom(object sender, MouseEventArgs e)
        {
            if (wd == null)
                return;
            if (e.Button == MouseButtons.Left)
            {
                // Maps a pixel to a frequency, e.g. Width 500, freqWindow 2000, freqStart 100 and
                // X 250 give 0.5 * 2000 + 100 = 1100.
                zoomX = (int)(((double)e.X / this.Width) * freqWindow + freqStart);
                selLoc1 = e.X;
            }
        }

        private void zoomIn(object sender, MouseEventArgs e)
        {
            if (zoomX == -1)
                return;
            selLoc1 = -1;
            selLoc2 = -1;
            int newStart = (int)(((double)e.X / this.Width) * freqWindow + freqStart);
            // Releasing outside the control, or at the pressed frequency (a click without a drag),
            // discards the selection without zooming.
            if (e.X > this.Width || e.X < 0 || e.Y < 0 || e.Y > this.Height || newStart == zoomX)
            {
                zoomX = -1;
                this.Invalidate();
                return;
            }

            int oldStart = zoomX;

            // Swapping lets a right-to-left drag work too, e.g. pressing at 1100 and releasing at
            // 600 gives freqStart 600 and freqWindow 500.
            if (newStart < oldStart)
            {
                oldStart = newStart;
                newStart = zoomX;
            }
            freqWindow = newStart - oldStart;

            freqStart = oldStart;
            
            // Data is recomputed before Invalidate so the repaint uses the new range.
            InitializeData();
            this.Invalidate();
            zoomX = -1;
        }

        public String getLocationData() 
        {
            if (wd == null)
                return "";
            String x = String.Format("Hz: {0:0} ", mX);
            String y = String.Format("Amp %: {0:0.00}", (mY * 100));
            return String.Format("{0,-30} {1,-30}", x, y);
        }

        public void InitializeData()
        {
            if (!this.Enabled)
                return;
            if (wd == null)
                return;

            // One value is produced per pixel column, and OnPaint multiplies each by Height, so
            // values act as fractions of the plot height.
            if (!smoothed)
                samples = wd.getFreqDrawingData(window, start, freqWindow, freqStart, this.Width, leftChannel, logMag);
            else
                samples = wd.getSmoothedFreqDrawingData(window, start, freqWindow, freqStart, this.Width, leftChannel, logMag, 100);

            // Analysis is centred at the middle of the time window; the fundamental in Hz is
            // mapped to a column with (Hz - freqStart) / freqWindow * Width.
            if (showF0)
                F0Loc = (int)(((wd.getFundamentalAtSample((window / 2) + start, window, leftChannel, 100).Hz - freqStart) / freqWindow) * this.Width);

            if (showPeaks)
            {
                double[] peaksD = wd.getPeaks((window / 2) + start, window, leftChannel, 100);
                // The array is rebuilt only while showPeaks is set, and each peak frequency is
                // mapped to a column the same way as F0.
                peaks = new int[peaksD.Length];
                for (int i = 0; i < peaksD.Length; i++)
                    peaks[i] = (int)(((peaksD[i] - freqStart) / freqWindow) * this.Width);
            }
        }

        public void InitializeData(WaveData wd, int window, int start, int freqWindow, int freqStart,
            bool leftChannel, bool logMag, bool smoothed, bool showF0, bool showPeaks)
        {
            this.wd = wd;
            this.showF0 = showF0;
            this.smoothed = smoothed;
            this.showPeaks = showPeaks;

            this.window = window;
            this.start = start;
            this.freqWindow = freqWindow;
            this.freqStart = freqStart;
            this.leftChannel = leftChannel;
            this.logMag = logMag;
            InitializeData();
        }

        private void updateLocation(object sender, MouseEventArgs e)
        {
            // On the first move after a press, both edges jump to the cursor. After that, the
            // range grows to follow the cursor outward, and if the cursor moves back inside, the
            // nearer edge follows it.
            if (selLoc1 != -1)
            {
                if (selLoc1 != -1 && selLoc2 == -1)
                    selLoc1 = selLoc2 = e.X;
                if (e.X < selLoc1)
                    selLoc1 = e.X;
                if (e.X > selLoc2)
                    selLoc2 = e.X;
                if (e.X > selLoc1 && e.X < selLoc2)
                {
                    if (Math.Abs(selLoc1 - e.X) > Math.Abs(selLoc2 - e.X))
                        selLoc2 = e.X;
                    else
                        selLoc1 = e.X;
                }
                this.Invalidate();
            }
            // This is the same pixel-to-frequency mapping as in beginZoom, so the readout matches
            // the zoom.
            mX = ((double)e.X / this.Width) * freqWindow + freqStart;
            mY = (double)(this.Height - e.Y) / this.Height;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            Pen fg = new Pen(this.ForeColor);
            Pen bg = new Pen(this.BackColor);

            base.OnPaint(e);

            // Inside the selection, each column is drawn full height in the foreground and its bar
            // is then drawn over in the background, inverting the highlighted range.
            for (int i = 0; i < samples.Length; i++)
            {
                if (i >= selLoc1 && i <= selLoc2)
                {
                    g.DrawLine(fg, i, this.Height, i, 0);
                    g.DrawLine(bg, i, this.Height, i, this.Height - (int)(this.Height * samples[i]));
                }
                else
                    g.DrawLine(fg, i, this.Height, i, this.Height - (int)(this.Height * samples[i]));
            }
            fg.Dispose();
            bg.Dispose();

            // Markers are drawn after the bars so they stay visible on top.
            if (showF0 && F0Loc >= 0 && F0Loc < this.Width)
            {
                using (Pen red = new Pen(Color.Red, 2)) g.DrawLine(red, F0Loc, this.Height - 1, F0Loc, 0);
            }
            if (showPeaks)
            {
                foreach (int p in peaks)
                {
                    if (p >= 0 && p < this.Width)
                    {
                        using (Pen blue = new Pen(Color.Blue, 2)) g.DrawLine(blue, p, this.Height - 1, p, 0);
                    }
                }
            }
        }
    }
}
