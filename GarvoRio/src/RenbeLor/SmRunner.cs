/*
 * Samples four input registers from one device on a background thread at a set interval. Each
 * sample is kept twice, raw and multiplied by a per-channel factor from a NumericUpDown, in
 * rolling buffers of 500 points, and only the scaled copy is plotted on a ZedGraph pane with a
 * moving time window. When logging is on, each sample can also be appended as a
 * semicolon-separated line of raw values to a file. The runner thread, property setters and GUI
 * handlers share these buffers through Monitor.TryEnter on the mutex field with a one-second
 * timeout, and they skip their work when the lock isn't taken in time. The thread starts looping
 * at construction, but it only reads the device between Start and Stop.
 */
using System;
using System.IO;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using ZedGraph;

using MelteRix;
using PrinoNo;

namespace RenbeLor
{
    class SmRunner
    {
        public const int numChannels = 4;

        /// <summary>
        /// Reports the flag that Start and Stop set, not whether the runner thread is alive.
        /// </summary>
        public bool isRecording {
            get { return threadRunnerRun; }
        }
        public bool loggingEnabled {
            get { return _loggingEnabled; }
            set {
                // The header is written only when logging goes from off to on. If the file can't
                // be opened, the setter returns before changing _loggingEnabled, so logging stays
                // off. The header is "Date; Time" followed by the four register descriptions.
                if(!_loggingEnabled & value) {
                    StreamWriter output;
                    string header;

                    try {
                        output = new StreamWriter(logFile, true);
                    } catch(Exception ex) {
                        MessageBox.Show(ex.Message, "Write header to file",
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Warning);
                        return;
                    }

                    header = "Date; Time";
                    for(int k = 0; k < numChannels; ++k)
                        header += "; " + smR[k].desc;
                    output.WriteLine(header);

                    output.Close();
                    output.Dispose();
                }
                _loggingEnabled = value;
            }
        }
        public string logFile {
            get { return _logFile; }
            set {
                // If the lock isn't obtained within mutexTimeout, the new path is dropped without
                // notice. An empty path also turns logging off.
                if(Monitor.TryEnter(mutex, mutexTimeout)) {
                    try {
                        _logFile = value;
                        if(value.Length == 0)
                            loggingEnabled = false;
                    } finally {
                        Monitor.Exit(mutex);
                    }
                }
            }
        }
        public int updateInterval {
            get { return _updateInterval; }
            set {
                // Unlike logFile, AxisChange runs even when the lock isn't taken. This setter must
                // be used on the GUI thread, or AxisChange shows a warning and returns.
                if(Monitor.TryEnter(mutex, mutexTimeout)) {
                    try {
                        _updateInterval = value;
                    } finally {
                        Monitor.Exit(mutex);
                    }
                }
                AxisChange();
            }
        }

        private string _logFile = "";

        /// <summary>
        /// Must run on the GUI thread, because Clear calls RescaleData and AxisChange, which refuse
        /// other threads.
        /// </summary>
        public SmRunner(ZedGraphControl zgLines, DalleNoDevice device, NumericUpDown[] scaleControls, Control topWindow, SmRegistry[] inputRegisters) {
            if(scaleControls.Length != numChannels)
                throw new ArgumentException("Number of scale controls did not match SmRecorder.numChannels(" + numChannels.ToString() + ")");

            // Create fields
            this.zgLines = zgLines;
            this.device = device;
            this.scaleControls = scaleControls;
            this.topWindow = topWindow;
            this.smR = inputRegisters;
            scaleValues = new double[numChannels];
            _updateInterval = 250;

            // Create locks and runner thread
            threadRunnerRun = false;
            _logFile = "";
            _loggingEnabled = false;
            mutex = new System.Threading.Mutex();
            // The thread loops right away but reads nothing until Start, so it doesn't touch the
            // buffers that Clear builds further down.
            threadRunner = new System.Threading.Thread(() => { RunnerThread(); });
            threadRunner.Name = "threadRunner";
            threadRunner.IsBackground = true;
            threadRunner.Start();

            // Intialize graph 
            scaleEvents = new EventHandler[numChannels];
            for(int k = 0; k < numChannels; ++k) {
                scaleEvents[k] = new EventHandler(RescaleData);
                scaleControls[k].ValueChanged += scaleEvents[k];
            }
            Clear();
        }
        /// <summary>
        /// Removes the RescaleData handlers that the constructor added to the scale controls.
        /// </summary>
        ~SmRunner() {
            for(int k = 0; k < numChannels; ++k)
                scaleControls[k].ValueChanged -= scaleEvents[k];
        }

        /// <summary>
        /// Replaces the first pane with a new one and discards all history. It builds new 500-point
        /// buffers, adds one curve per channel over the scaled buffers, and then takes one sample
        /// so the graph has a starting point.
        /// </summary>
        public void Clear() {
            GraphPane pane = new GraphPane();
            zgLines.MasterPane[0] = pane;
            pane.XAxis.Type = AxisType.Date;
            pane.XAxis.Title.Text = "Time (mm:ss)";
            pane.YAxis.Type = AxisType.Linear;
            pane.XAxis.Scale.MaxAuto = false;
            pane.XAxis.Scale.MinAuto = false;

            // Disabling magnutide for axis seems to allow
            pane.YAxis.Scale.Mag = 0;
            pane.XAxis.Scale.Mag = 0;

            // Create data points
            rollingPoints_scaled = new RollingPointPairList[numChannels];
            rollingPoints_unscaled = new RollingPointPairList[numChannels];
            for(int k=0; k<numChannels; ++k) {
                rollingPoints_scaled[k]   = new RollingPointPairList(numPoints);
                rollingPoints_unscaled[k] = new RollingPointPairList(numPoints);
            }

            // Add lines
            for(int k = 0; k < numChannels; ++k) {
                LineItem line = pane.AddCurve(smR[k].desc, rollingPoints_scaled[k], channelColors[k], SymbolType.Star);
                line.Line.Width = 2;
            }

            // Update data
            RescaleData();
            // If the lock can't be taken within the timeout, the new graph starts with no sample.
            if(Monitor.TryEnter(mutex, mutexTimeout)) {
                try {
                    GetData();
                } finally {
                    Monitor.Exit(mutex);
                }
            }
        }
        /// <summary>
        /// Returns false and leaves the old callback in place when the lock isn't obtained within
        /// the timeout.
        /// </summary>
        public bool SetIterationCallback(Action callback) {
            if(Monitor.TryEnter(mutex, mutexTimeout)) {
                iterationCallback = callback;
                Monitor.Exit(mutex);
                return true;
            }
            return false;
        }

        public void Start() {
            threadRunnerRun = true;
        }
        public void setInputRegisters(SmRegistry[] inputRegisters) {
            if(inputRegisters.Length != numChannels)
                throw new ArgumentException("Number of input registers did not match SmRecorder.numChannels(" + numChannels.ToString() + ")");
            this.smR = inputRegisters;
            Clear();
        }
        public void Stop() {
            threadRunnerRun = false;
        }

        // Private methods
        private void AxisChange() {
            // Only the main thread should update the GUI.
            if(topWindow.InvokeRequired) {
                MessageBox.Show("This was unexpected. AxisChange() should only be called from the GUI thread.", "AxisChange()");
                return;
            }

            GraphPane pane = zgLines.MasterPane[0];

            // With no points there is no latest time to anchor the window on.
            if(rollingPoints_scaled[0].Count < 1)
                return;

            // A user zoom is left untouched, so new samples don't pull the view back.
            if(pane.IsZoomed)
                return;

            pane.XAxis.Scale.Max = rollingPoints_scaled[0][rollingPoints_scaled[0].Count - 1].X;
            XDate minValue = new XDate(pane.XAxis.Scale.Max);
            // This is integer arithmetic: 500 points × 250 ms / 1000 gives a 125 s window, while 3
            // ms gives 1500/1000 = 1 s because the fraction is truncated.
            minValue.AddSeconds(-numPoints * updateInterval / 1000);
            pane.XAxis.Scale.Min = minValue;
             
            zgLines.AxisChange();
            zgLines.Size = new Size(topWindow.ClientRectangle.Width, topWindow.ClientRectangle.Height);
            // Graph pane will keep its aspect ratio even if window is resized.
            // This resets the size on a change
        }

        private void GetData() {
            // Both callers hold the lock. All channels are read first, then the raw values are
            // appended here on the calling thread.
            double[] yData = new double[numChannels];
            DateTime time_now = DateTime.Now;
            XDate xnow = new XDate(time_now);

            for(int k = 0; k < numChannels; ++k) {
                smR[k].Read(device, out yData[k]);
            }

            for(int k = 0; k < numChannels; ++k)
                    rollingPoints_unscaled[k].Add(xnow, yData[k]);

            // Scaled points and the axis update are handed to the top window, so the buffers the
            // curves draw from and the axes are changed there. They use the scaleValues current
            // when the delegate runs.
            this.topWindow.MayBeginInvoke(() => {
                for(int k = 0; k < numChannels; ++k)
                    rollingPoints_scaled[k].Add(xnow, yData[k] * scaleValues[k]);
                AxisChange();
            });

            // Logging
            if(loggingEnabled) {
                StreamWriter output;
                try {
                    output = new StreamWriter(logFile, true);
                } catch(Exception ex) {
                    // Logging stops, so the failure is told once, and the box is shown on the GUI
                    // thread, so this thread does not hold the lock while it is open.
                    _loggingEnabled = false;
                    this.topWindow.MayBeginInvoke(() => MessageBox.Show(ex.Message, "Write data to file",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning));
                    return;
                }

                // A line looks like "<short date>; 14:03:07.2; v0; v1; v2; v3", with the date and
                // numbers in the current culture's format.
                string line = time_now.ToShortDateString() + "; " +
                              time_now.ToString("HH:mm:ss.f");
                for(int k = 0; k < numChannels; ++k)
                    line += "; " + yData[k].ToString();

                output.WriteLine(line);
                output.Close();
                output.Dispose();
            }
        }

        /// <summary>
        /// Its signature fits EventHandler, so it serves as the ValueChanged handler and can also
        /// be called directly with no arguments.
        /// </summary>
        private void RescaleData(object sender = null, EventArgs e = null) {
            // Only the main thread should update the GUI.
            if(topWindow.InvokeRequired) {
                MessageBox.Show("This was unexpected. RescaleData() should only be called from the GUI thread.", "RescaleData()");
                return;
            }

            for(int k=0; k<numChannels; ++k)
                scaleValues[k] = (double)scaleControls[k].Value;

            // The factors above are updated even without the lock, so later samples use them.
            // Existing scaled points are rebuilt from the raw copies only when the lock is held,
            // for example raw 2.0 × factor 1.5 = 3.0.
            if(Monitor.TryEnter(mutex, mutexTimeout)) {
                for(int ch = 0; ch < numChannels; ++ch) {
                    rollingPoints_scaled[ch].Clear();
                    for(int k = 0; k < rollingPoints_unscaled[ch].Count; ++k)
                        rollingPoints_scaled[ch].Add(rollingPoints_unscaled[ch][k].X, rollingPoints_unscaled[ch][k].Y * scaleValues[ch]);
                }
                Monitor.Exit(mutex);
            }
            AxisChange();
        }

        /// <summary>
        /// Sleeps until an absolute deadline rather than a fixed delay, so work time doesn't add
        /// drift. For example, with a 250 ms interval and a 100 ms sample, the next sleep is about
        /// 150 ms. When it is behind, the wait is 0 and it catches up. The loop never exits; it is
        /// a background thread.
        /// </summary>
        private void RunnerThread() {
            DateTime runTime = DateTime.Now;
            while(true) {
                runTime = runTime.AddMilliseconds(updateInterval);
                TimeSpan waitTime = runTime - DateTime.Now;
                if(waitTime < TimeSpan.Zero)
                    waitTime = TimeSpan.Zero;
                Thread.Sleep(waitTime);

                // While stopped, deadlines keep advancing but no sample is taken.
                if(threadRunnerRun) {
                    // A sample is skipped when another holder keeps the lock longer than
                    // mutexTimeout.
                    if(Monitor.TryEnter(mutex, mutexTimeout)) {
                        try {
                            GetData();

                            // User callback
                            if(iterationCallback != null)
                                iterationCallback();
                        } finally {
                            Monitor.Exit(mutex);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Capacity of each rolling buffer; once it is full, the oldest points are dropped.
        /// </summary>
        private const int numPoints = 500;
        private int _updateInterval;

        private ZedGraphControl zgLines;
        private Control topWindow;

        // Simple motion device, used to retrieve data in the thread
        DalleNoDevice device;
        // All the iput registers that will be shown in the graph.
        SmRegistry[] smR;
        /// <summary>
        /// GetData also clears this directly when the log file can't be opened.
        /// </summary>
        private bool _loggingEnabled;

        // Scaling tools
        private NumericUpDown[] scaleControls;
        private EventHandler[] scaleEvents;
        /// <summary>
        /// Read on the GUI thread when scaled points are built.
        /// </summary>
        private double[] scaleValues;

        // Data buffers
        private RollingPointPairList[] rollingPoints_scaled;
        private RollingPointPairList[] rollingPoints_unscaled;

        // Allow one access at a time
        private System.Threading.Mutex mutex;
        /// <summary>
        /// Milliseconds that every TryEnter waits for the lock.
        /// </summary>
        private const int mutexTimeout = 1000;
        private System.Threading.Thread threadRunner;

        // Wheter or not to fetch data
        private volatile bool threadRunnerRun;

        //  An action that is called at the end of every loop.
        private Action iterationCallback;

        // Color values (ups, could be better to choose a library with color seletions)
        public static System.Drawing.Color[] channelColors = new Color[]
        {
            Color.FromArgb(255, 187, 187, 0),
            Color.Turquoise,
            Color.Red,
            Color.LawnGreen
        };
    }
}
