/*
 * Drives a four-channel recording on a DalleNoDevice and draws it in a ZedGraph chart. Initiate
 * builds the time axis and, unless in download mode, configures and starts the device. It then
 * starts a background thread that polls the recorder state. When a recording is complete, the
 * thread reads the sample buffers in GetData and converts them to doubles. On the GUI thread it
 * then plots them and calls the finished callback. The volatile flags are the only signals between
 * that thread and the GUI. Each scale control replots the stored data when it changes, and
 * SaveToFile writes that data as semicolon-separated text.
 */
using System;
using ZedGraph;
using System.Windows.Forms;
using MelteRix;
using PrinoNo;
using System.IO;
using System.Drawing;
using System.Threading;

namespace RenbeLor {
  class SmRecorder {
    
    /// <summary>
    /// The channel count fixes the lengths of the scale controls, input registers, yData and
    /// channelColors.
    /// </summary>
    public const int numChannels =4;
    /// <summary>
    /// Passing this as recMode reads back what the device already holds, without configuring or
    /// starting a new recording.
    /// </summary>
    public const ushort recModeDownload = 0xFFF0;

    public static Color[] channelColors ={ Color.FromArgb(255,187,187,0), Color.Turquoise, Color.Red, Color.LawnGreen };

    private ZedGraphControl zgLines;
    private Control topWindow;

    private DalleNoDevice device;
    private SmRegistry[] smR;
    private SmRegistry offsetReg;
    private NumericUpDown[] scaleControls;
    private EventHandler[] scaleEvents;

    private ProgressBar progressBar;


    /// <summary>
    /// Number of samples recorded before the trigger. It shifts the time axis negative and adds to
    /// the progress percentage.
    /// </summary>
    private int preceeding;
    private Action finishedCallback;
    private int updateInterval;

    /// <summary>
    /// Time in seconds of each sample, shared by all channels. yData holds one array per channel,
    /// indexed like xData, and GetData replaces it whole.
    /// </summary>
    double[] xData;
    double[][] yData;

    private Thread threadRecorder;
    /// <summary>
    /// The thread loop runs while this is true; Initiate sets it and Abort or the thread clears it.
    /// threadActive is true only while the loop runs, and finished becomes true once the thread
    /// ends.
    /// </summary>
    private volatile bool threadRecorderRun;
    private volatile bool threadActive;
    private volatile bool finished;

    public bool isRecording {
      get {
        return threadActive;
      }
    }
    public bool isFinished {
      get {
        return finished;
      }
    }


    /// <summary>
    /// Throws unless exactly numChannels scale controls are given. Subscribes PlotData to each
    /// control so that a changed scale factor redraws at once.
    /// </summary>
    public SmRecorder( ZedGraphControl zgLines, DalleNoDevice device, SmRegistry offsetReg, NumericUpDown[] scaleControls, Control topWindow) {

      if(scaleControls.Length!=numChannels) {
        throw new ArgumentException(
          "Number of scale controls did not match SmRecorder.numChannels("+numChannels+")"
        );
      }

      this.zgLines=zgLines;
      this.device=device;
      this.offsetReg=offsetReg;
      this.scaleControls=scaleControls;
      this.topWindow=topWindow;
      
      scaleEvents=new EventHandler[numChannels];
      for(int n=0;n<numChannels;n++) {
        scaleEvents[n]=PlotData;
        scaleControls[n].ValueChanged+=scaleEvents[n];
      }

      updateInterval = 100;

      threadRecorderRun=false;
      threadActive = false;

      finished = false;
    }

    public void SetUpdateInterval(int interval) {
      this.updateInterval = interval;
    }

    ~SmRecorder() {
      for(int n=0;n<numChannels;n++) {
        scaleControls[n].ValueChanged-=scaleEvents[n];
      }
    }


    /// <summary>
    /// Returns false while a recording thread runs. Otherwise it resets the bar to 0..100
    /// continuous, or turns progress display off when given null.
    /// </summary>
    public bool SetProgressBar( ProgressBar progressBar ) {
      if( threadRecorderRun ) { //recording in progress
        return false;
      }
      this.progressBar = progressBar;
      if(progressBar == null) {
        return true;
      }
      progressBar.Minimum=0;
      progressBar.Maximum=100;
      progressBar.Value=0;
      progressBar.Style=ProgressBarStyle.Continuous;
      return true;
    }

    /// <summary>
    /// Like SetProgressBar, this is refused while recording. The callback later runs on the GUI
    /// thread.
    /// </summary>
    public bool SetFinishedCallback(Action callback) {
      if( threadRecorderRun ) { //recording in progress
        return false;
      }
      this.finishedCallback=callback;
      return true;
    }


    


    /// <summary>
    /// Needs exactly numChannels input registers. SaveToFile and replots have data only after this
    /// has run and a GetData has completed. Each call starts a new thread.
    /// </summary>
    public void Initiate(RegRecState recMode, RegStatus triggerSource, SmRegistry[] inputRegisters, ushort preceeding, ushort timeSetting ) {

      if(inputRegisters.Length!=numChannels) {
        throw new ArgumentException(
          "Number of input registers did not match SmRecorder.numChannels("+numChannels+")"
        );
      }
      this.smR=inputRegisters;
      this.preceeding=preceeding;
      
      //calculate x-axis
      xData = new double[DalleNoDevice.RECORDER_SAMPLES];
      // Seconds per sample is the total time divided by the sample count. With timeSetting 3,
      // TimeToMs gives 1000 ms, so 500 samples lie 0.002 s apart. With 100 preceding samples the
      // shift is 0.2 s, so x runs from -0.2 to 0.798.
      double interval = TimeToMs(timeSetting) / 1000.0 / DalleNoDevice.RECORDER_SAMPLES;
      double shift = interval * preceeding;
      for(int n=0;n<xData.Length;n++) {
        xData[n]=n*interval-shift;
      }


      // In download mode the device is neither configured nor started; the thread only waits for
      // its state and reads what it holds.
      if ( recMode != (RegRecState) recModeDownload ) {
        device.RecSettings (
          timeSetting, preceeding,
          smR[0].modbus_register,
          smR[1].modbus_register,
          smR[2].modbus_register,
          smR[3].modbus_register
        );

        device.RecStart(
          (ushort)recMode,
          (ushort)triggerSource
        );
      }

      finished = false;

      threadRecorder = new Thread(
        new ThreadStart(
          delegate() { 
            RecorderThread(timeSetting); 
          }
        )
      );
      
      threadRecorder.IsBackground=true;
      // Set before Start so the new thread's loop does not see false and end at once.
      threadRecorderRun=true;
      threadRecorder.Start();
      

    }

    /// <summary>
    /// Only clears the flag. The thread leaves its loop at the next poll, disables the progress bar
    /// and calls the finished callback.
    /// </summary>
    public void Abort() {
      threadRecorderRun=false;
    }

    /// <summary>
    /// With no filename, a save dialog asks for one, and Cancel returns false. A file that cannot
    /// be opened is reported in a warning box and also returns false. The output is a header line
    /// of channel descriptions, then one line per sample, with fields joined by "; " and numbers in
    /// the current culture's format.
    /// </summary>
    public bool SaveToFile(string filename=null) {

      if(filename==null) {
        SaveFileDialog dlg = new SaveFileDialog( );
        dlg.AddExtension=true; 
        dlg.Filter="CSV files (*.csv)|*.csv|All files (*.*)|*.*";
        dlg.FilterIndex=0;

        if(dlg.ShowDialog()==DialogResult.OK) {
          filename = dlg.FileName;
        } else {
          return false;
        }

      }
      
      StreamWriter sw;
      try {
        sw=new StreamWriter(filename);
      } catch(Exception e) {
        MessageBox.Show(e.Message,"Save data to file",MessageBoxButtons.OK,MessageBoxIcon.Warning);
        return false;
      }
      string line="Time (s)";
      for(int n=0;n<numChannels;n++) {
        line+="; "+smR[n].desc;
      }
      sw.WriteLine(line);
        
      for(int n=0;n<DalleNoDevice.RECORDER_SAMPLES;n++) { 
        line = xData[n].ToString();

        for(int ch=0;ch<numChannels;ch++) { 
          line+="; "+yData[ch][n].ToString();
        }
        sw.WriteLine(line);
      }
      sw.Close();
      sw.Dispose();
      return true;

    }

    /// <summary>
    /// Each step of timeSetting adds 250 ms: 0 gives 250 ms and 3 gives 1000 ms.
    /// </summary>
    private int TimeToMs( ushort timeSetting ) {
      return (timeSetting+1) * 250;
    }

    private void GetData() {
      
      ushort[] samples;
      ushort[][] rawData = new ushort[numChannels][];

      
      ushort offset;
      offsetReg.Read(device,out offset);
      // An offset register value above the sample count is replaced by 0, so the copies below stay
      // in range.
      if(offset>DalleNoDevice.RECORDER_SAMPLES) {
        offset=0;
      }

      int ch;
      for(ch=0;ch<numChannels;ch++) {
        device.RecGet(ch,out samples);
        rawData[ch] = new ushort[DalleNoDevice.RECORDER_SAMPLES];
        // Rotate so the oldest sample comes first. With offset 120, samples[120..499] fills 0..379 and
        // samples[0..119] fills 380..499. Needs at least 500 samples from RecGet.
        Array.Copy(samples,offset,rawData[ch],0,DalleNoDevice.RECORDER_SAMPLES-offset);
        Array.Copy(samples,  0,rawData[ch],DalleNoDevice.RECORDER_SAMPLES-offset,offset);
      }

      // Filled in a new array that replaces yData only once complete, so a plot or save on the GUI
      // thread never meets a channel that is not filled yet.
      double[][] yNew = new double[numChannels][];
      for( ch=0;ch<numChannels;ch++ ) {
        yNew[ch]=new double[DalleNoDevice.RECORDER_SAMPLES];
        // Both signed types reinterpret the raw 16-bit word as a short, so 0xFFFF becomes -1; the
        // unsigned types keep it as 65535.
        switch ( smR[ch].data_type ) {
          case SmRegistry.IntTypes.int16:
          case SmRegistry.IntTypes.int32:
            for( int n=0;n<rawData[ch].Length;n++ ) {
              yNew[ch][n]=Convert.ToDouble((short)rawData[ch][n]);
            }
            break;
          case SmRegistry.IntTypes.uns16:
          case SmRegistry.IntTypes.uns32:
            for( int n=0;n<rawData[ch].Length;n++ ) {
              yNew[ch][n]=Convert.ToDouble(rawData[ch][n]);
            }
            break;
          // An unknown type shows a message box from the recorder thread and returns before yData
          // is replaced, so the previous data stays.
          default:
            MessageBox.Show("smR.type is invalid: "+smR[ch].data_type.ToString());
            return;
        }
      }
      yData = yNew;

    }
    /// <summary>
    /// Rebuilds the whole chart from the stored xData and yData without reading the device. It
    /// therefore serves both fresh data and scale changes, and does nothing until both arrays
    /// exist.
    /// </summary>
    private void PlotData( object sender=null, EventArgs e=null ) {
      if ( xData==null || yData==null ) {
        return;
      }

      GraphPane pane = new GraphPane();
      zgLines.MasterPane[0] = pane;
      pane.XAxis.Type=AxisType.Linear;
      pane.XAxis.Title.Text="time (s)";
      pane.YAxis.Type=AxisType.Linear;
      pane.YAxis.Scale.Mag=0;
      pane.XAxis.Scale.Mag=0;
        
      pane.XAxis.Scale.MaxAuto=false;
      // The x range is widened by 5%. A start of -0.2 s gives -0.21 and an end of 0.798 s gives
      // about 0.838; a positive start is scaled by 0.95 instead.
      pane.XAxis.Scale.Max=xData[xData.Length-1]*1.05;
      pane.XAxis.Scale.MinAuto=false;
      if(xData[0]<0) {
        pane.XAxis.Scale.Min=xData[0]*1.05;
      } else {
        pane.XAxis.Scale.Min=xData[0]*0.95;
      }
      int ch;

      for(ch=0;ch<numChannels;ch++) {

        double[] yScaled = new double[DalleNoDevice.RECORDER_SAMPLES];
        // Only the plotted copy is scaled; yData stays raw, and that raw data is what SaveToFile
        // writes.
        double factor = Convert.ToDouble(scaleControls[ch].Value);
        int n;
        for( n=0;n<yData[ch].Length;n++ ) {
          yScaled[n] = yData[ch][n]*factor;
        }

        PointPairList ppl = new PointPairList(xData,yScaled);


        LineItem myCurve = pane.AddCurve( smR[ch].desc, ppl, channelColors[ch], SymbolType.None );
        myCurve.Line.Width = 2.0F;
      }

      zgLines.AxisChange();
      zgLines.Size=new Size(topWindow.ClientRectangle.Width,topWindow.ClientRectangle.Height);
      // A rescale keeps the size, so the graph is asked to redraw.
      zgLines.Invalidate();

    }


    /// <summary>
    /// Posts the update to the GUI thread without waiting. The value is elapsed time over recording
    /// time, plus the share of pretrigger samples. With 100 of 500 samples preceding, it starts at
    /// 20 and reads 70 halfway through, capped at Maximum.
    /// </summary>
    private void ProgressUpdate( DateTime startTime, TimeSpan recordingTime, bool empty ) {

      if( progressBar != null ) {
        topWindow.BeginInvoke(
          new Action (
            delegate() {
              if( empty ) {
                progressBar.Value=progressBar.Minimum;
              } else {
                double timeSoFar = ( DateTime.Now-startTime ).TotalSeconds;
                double fraction = 100.0 * timeSoFar / recordingTime.TotalSeconds;
                fraction+= 100.0 * preceeding / DalleNoDevice.RECORDER_SAMPLES;
                if ( fraction>progressBar.Maximum ) {
                  progressBar.Value=progressBar.Maximum;
                } else {
                  progressBar.Value = Convert.ToInt32(fraction);
                }
              }
            }
          )
        );
      }
    }

    /// <summary>
    /// Polls RecStatus, sleeping updateInterval ms between polls. In Trigger the clock restarts, so
    /// progress counts from the trigger. In Continuous the thread fetches and replots after each
    /// full recording time and keeps running until Abort. Any unknown state ends the thread with no
    /// data.
    /// </summary>
    private void RecorderThread( ushort timeSetting ) {
      var timeSpan = new TimeSpan( 0,0,0,0,TimeToMs(timeSetting) );
      var timeStart = System.DateTime.Now;
      ushort state;
      SmResult ret;

      if( Thread.CurrentThread.Name==null ) {
        Thread.CurrentThread.Name="recorderThread";
      }
      if( progressBar != null ) {
        topWindow.MayBeginInvoke(
          new Action (
            delegate() {
              progressBar.Enabled=true;
              progressBar.Value=progressBar.Minimum;
            }
          )
        );
      }

      ProgressUpdate(timeStart,timeSpan,false);
      // isRecording turns true only here, after the first progress update is posted.
      threadActive = true;
      while ( threadRecorderRun ) { //abort loop if this is set to false

        ret=device.RecStatus (
          out state
        );

        switch ( (RegRecState)state ) {
          // Idle means the recording is complete. The data is read on this thread, then plotting
          // and the callback run on the GUI thread, and the thread returns without reaching the
          // code after the loop.
          case RegRecState.Idle:

            ProgressUpdate( timeStart, timeSpan, false );

            GetData();
            // Invoke waits, so the flags below change only after the plot is drawn.
            topWindow.Invoke(
              new Action (
                delegate() {
                  PlotData();
                  if(finishedCallback!=null) {
                    finishedCallback.Invoke();
                  }
                }
              )
            );
            threadRecorderRun=false;
            threadActive=false;
            finished = true;
            return;
          case RegRecState.Single:
            Thread.Sleep(updateInterval);
            ProgressUpdate( timeStart, timeSpan, false );
            break;
          case RegRecState.Trigger:
            Thread.Sleep(updateInterval);
            timeStart=System.DateTime.Now;
            break;
          case RegRecState.Continuous:
            var timeNow = System.DateTime.Now;
            if ( timeNow-timeStart>timeSpan ) {
              GetData();
              topWindow.Invoke(
                new Action (
                  delegate() {
                    PlotData();
                  }
                )
              );
              timeStart=System.DateTime.Now;
            } else {
              Thread.Sleep(updateInterval);
            }
            ProgressUpdate( timeStart, timeSpan, false );
            break;
          default:
            threadRecorderRun=false;
            threadActive=false;
            finished = true;
            return;
        }
      }
      // Reached only after Abort, since every other exit returns from inside the loop.
      if( progressBar != null ) {
        topWindow.Invoke(
          new Action (
            delegate() {
              progressBar.Enabled=false;
            }
          )
        );
      }
      if(finishedCallback!=null) {
        topWindow.Invoke(
          new Action (
            delegate() {
              finishedCallback.Invoke();
            }
          )
        );
      }
      threadRecorderRun=false;
      threadActive=false;
      finished = true;

    }





  }
}
