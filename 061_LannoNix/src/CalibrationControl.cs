/*
 * A WinForms control that calibrates one carousel zone through OutboundCommand over the ComPort.
 * The start button toggles live tracking: OutboundCommand.TrackCarouselPosition runs on a
 * thread-pool thread and reports positions to Tracker, which moves the updates onto the captured
 * SynchronizationContext. Tracker combines each position with _currentOffset to show the offset a
 * calibration would give at that moment. The set button stops tracking, stores the calibration and
 * re-reads the offset. The start button begins disabled, and SetZone enables it, so a zone should
 * be chosen before calibration starts.
 */
using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ValviVik.ATR.Hardware;

namespace LannoNix
{
    public class CalibrationControl : XtraUserControl
    {
        /// <summary>
        /// Stored offset last read from the device for _currentZone. The buttons' handlers refresh
        /// it, and Tracker reads it to compute the prospective offset.
        /// </summary>
        private int _currentOffset;
        /// <summary>
        /// Non-null only while tracking is active. It serves as the start button's toggle state and
        /// as the callback handed to the tracking loop.
        /// </summary>
        private Action<int> _tracker;
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraGauges.Win.GaugeControl gaugeControl1;
        private DevExpress.XtraGauges.Win.Gauges.Circular.CircularGauge circularGauge1;
        private DevExpress.XtraGauges.Win.Gauges.Circular.ArcScaleBackgroundLayerComponent arcScaleBackgroundLayerComponent1;
        private DevExpress.XtraGauges.Win.Gauges.Circular.ArcScaleComponent desiredOffsetArcScale;
        private DevExpress.XtraGauges.Win.Gauges.Circular.ArcScaleNeedleComponent arcScaleNeedleComponent1;
        private DevExpress.XtraGauges.Win.Gauges.Circular.ArcScaleSpindleCapComponent arcScaleSpindleCapComponent1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem offsetLayoutItem;
        private DevExpress.XtraGauges.Win.GaugeControl gaugeControl3;
        private DevExpress.XtraGauges.Win.Gauges.Circular.CircularGauge circularGauge3;
        private DevExpress.XtraGauges.Win.Gauges.Circular.ArcScaleBackgroundLayerComponent arcScaleBackgroundLayerComponent3;
        private DevExpress.XtraGauges.Win.Gauges.Circular.ArcScaleComponent currentRelativePositionArcScale;
        private DevExpress.XtraGauges.Win.Gauges.Circular.ArcScaleNeedleComponent arcScaleNeedleComponent3;
        private DevExpress.XtraGauges.Win.Gauges.Circular.ArcScaleSpindleCapComponent arcScaleSpindleCapComponent3;
        private DevExpress.XtraLayout.LayoutControlItem currentPositionLayout;
        private DevExpress.XtraGauges.Win.Gauges.Circular.ArcScaleNeedleComponent arcScaleNeedleComponent4;
        private DevExpress.XtraGauges.Win.Gauges.Circular.ArcScaleComponent currentOffsetArcScale;
        private SimpleButton setButton;
        private SimpleButton startButton;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private SimpleButton clearCalButton;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private SimpleButton autoCalibrateButton;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        /// <summary>
        /// Captured when the control is constructed. Tracker sends gauge updates through it so that
        /// the worker thread never touches controls directly.
        /// </summary>
        private readonly SynchronizationContext _context = SynchronizationContext.Current;
        /// <summary>
        /// Stays -1 until SetZone is called.
        /// </summary>
        private int _currentZone = -1;

        public string ComPort { get; set; }

        public CalibrationControl()
        {
            InitializeComponent();
            if (!DesignMode)
                ValviVik.CribMaster.Localization.MultiLanguageHelper.Translate(this);
        }

        private void startButton_Click(object sender, EventArgs e)
        {
            // Runs on every click, whether starting or stopping, so the black offset needle always
            // shows the device's current value.
            _currentOffset = OutboundCommand.TestGetCarouselOffset(_currentZone, ComPort);
            currentOffsetArcScale.Value = _currentOffset;

            if (_tracker == null)
            {
                setButton.Enabled = true;
                startButton.Text = CommonResources.ATRMessage.Stop_Calibration;
                clearCalButton.Enabled = false;
                _currentOffset = OutboundCommand.TestGetCarouselOffset(_currentZone, ComPort);
                currentOffsetArcScale.Value = _currentOffset;
                _tracker = Tracker;
                // Tracking runs on the thread pool so it does not block the UI. The control is
                // passed as state, and the loop is given _tracker and _currentZone as they stand
                // when the work item starts.
                ThreadPool.QueueUserWorkItem(state =>
                {
                    var callback = (CalibrationControl)state;
                    OutboundCommand.TrackCarouselPosition(callback._tracker, callback._currentZone, ComPort);
                }, this);
            }
            else
            {
                // Clearing _tracker makes the next click start again. TrackerCancel is the flag
                // that the tracking loop is given to stop.
                _tracker = null;
                OutboundCommand.TrackerCancel = true;
                startButton.Text = CommonResources.ATRMessage.Start_Calibration;
                setButton.Enabled = false;
                clearCalButton.Enabled = true;
            }
        }

        private void setButton_Click(object sender, EventArgs e)
        {
            // Tracking is stopped before the calibration command is sent. This also resets the
            // buttons to their idle state.
            CancelTracking();
            
            var response = OutboundCommand.SetCarouselCalibration(_currentZone, ComPort);

            string message;
            string caption;
            MessageBoxIcon icon;
            if (response == Response.ResponseType.Ok)
            {
                message = string.Format(CommonResources.ATRMessage.Zone_0_calibrated_End_of_calibration, _currentZone);
                caption = CommonResources.ATRMessage.Calibration_success;
                icon = MessageBoxIcon.Asterisk;
            }
            else
            {
                message = string.Format(CommonResources.ATRMessage.Error_in_zone_0_calibration_1, _currentZone, response.ToString());
                caption = CommonResources.ATRMessage.Calibration_error;
                icon = MessageBoxIcon.Error;
            }

            XtraMessageBox.Show(message, caption, MessageBoxButtons.OK, icon);

            // Re-read after the command so the offset gauge shows what the device now holds,
            // whether the command succeeded or not.
            _currentOffset = OutboundCommand.TestGetCarouselOffset(_currentZone, ComPort);
            currentOffsetArcScale.Value = _currentOffset;
        }

        /// <summary>
        /// Called by the tracking loop with the raw position. Send blocks the worker until the UI
        /// update finishes, so position reports are processed one at a time.
        /// </summary>
        private void Tracker(int i)
        {
            _context.Send(state =>
            {
                try
                {
                    var callback = state as CalibrationControl;
                    callback.currentRelativePositionArcScale.Value = i;
                    callback.currentPositionLayout.Text = string.Format(CommonResources.ATRMessage.Current_Position_0, i);

                    // Wraps the sum into the range (-1000, 1000]. For example, i=1900 and
                    // offset=150 give 2050 % 2000 = 50. With i=100 and offset=-300, the sum is
                    // -200; adding 2000 gives 1800, and since that exceeds 1000 the result is -200
                    // again. With i=1500 and offset 0, the result is -500.
                    var newRelativePosition = (i + callback._currentOffset) % 2000;
                    if (newRelativePosition < 0)
                        newRelativePosition += 2000;
                    if (newRelativePosition > 1000)
                        newRelativePosition -= 2000;

                    callback.desiredOffsetArcScale.Value = newRelativePosition;
                    offsetLayoutItem.Text = string.Format(CommonResources.ATRMessage.Current_Offset_0_Offset_if_calibrated_now_1, callback._currentOffset, newRelativePosition);
                }
                catch (Exception e)
                {
                    // Exceptions are reported to the global machine manager instead of propagating
                    // back through Send into the tracking thread.
                    MachineManager.GlobalManager.OnMachineError("Error calibrating carousel", e);
                }
            }, this);
        }

        private void clearCalButton_Click(object sender, EventArgs e)
        {
            OutboundCommand.ClearCarouselCalibration(_currentZone, ComPort);
            // Re-read after clearing so the gauge reflects the device's new offset.
            _currentOffset = OutboundCommand.TestGetCarouselOffset(_currentZone, ComPort);
            currentOffsetArcScale.Value = _currentOffset;
        }

        public void SetZone(int zone)
        {
            _currentZone = zone;
            // Enables the start button only when it is disabled. Any tracking already in progress
            // is left as it is.
            if (!startButton.Enabled)
                startButton.Enabled = true;
        }

        /// <summary>
        /// Public so that callers, such as the set handler, can stop tracking. It restores the idle
        /// button states and re-enables the start button.
        /// </summary>
        public void CancelTracking()
        {
            _tracker = null;
            OutboundCommand.TrackerCancel = true;
            startButton.Enabled = true;
            startButton.Text = CommonResources.ATRMessage.Start_Calibration;
            setButton.Enabled = false;
            clearCalButton.Enabled = true;
        }

        /// <summary>
        /// Calibrates every ObtabexMachine in turn on the UI thread, ignoring the selected zone
        /// and ComPort. The cast throws if a matching machine's HardwareInterface is not a
        /// LannoNixInterface.
        /// </summary>
        private void autoCalibrateButton_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            var caption = "Calibration Complete";
            // The query is lazy, so each machine's cast to LannoNixInterface happens as the
            // foreach reaches it. Machines earlier in the sequence are calibrated before a failing
            // cast throws.
            var obtabexInterfaces = MachineManager.GlobalManager.Machines.Where(m => m is ObtabexMachine).Select(m => (LannoNixInterface) m.HardwareInterface);
            foreach (var obtabexInterface in obtabexInterfaces)
                obtabexInterface.FullAutoCalibrate();
            Cursor = Cursors.Default;
            XtraMessageBox.Show(caption, caption, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// The top gauge overlays two needles on a -200..200 arc: the desired offset that Tracker
        /// sets and the stored current offset. The bottom gauge shows the raw position on a 0..2000
        /// dial. The set and start buttons begin disabled.
        /// </summary>
        private void InitializeComponent()
        {
            layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            autoCalibrateButton = new SimpleButton();
            clearCalButton = new SimpleButton();
            setButton = new SimpleButton();
            startButton = new SimpleButton();
            gaugeControl3 = new DevExpress.XtraGauges.Win.GaugeControl();
            circularGauge3 = new DevExpress.XtraGauges.Win.Gauges.Circular.CircularGauge();
            arcScaleBackgroundLayerComponent3 = new DevExpress.XtraGauges.Win.Gauges.Circular.ArcScaleBackgroundLayerComponent();
            currentRelativePositionArcScale = new DevExpress.XtraGauges.Win.Gauges.Circular.ArcScaleComponent();
            arcScaleNeedleComponent3 = new DevExpress.XtraGauges.Win.Gauges.Circular.ArcScaleNeedleComponent();
            arcScaleSpindleCapComponent3 = new DevExpress.XtraGauges.Win.Gauges.Circular.ArcScaleSpindleCapComponent();
            gaugeControl1 = new DevExpress.XtraGauges.Win.GaugeControl();
            circularGauge1 = new DevExpress.XtraGauges.Win.Gauges.Circular.CircularGauge();
            arcScaleBackgroundLayerComponent1 = new DevExpress.XtraGauges.Win.Gauges.Circular.ArcScaleBackgroundLayerComponent();
            desiredOffsetArcScale = new DevExpress.XtraGauges.Win.Gauges.Circular.ArcScaleComponent();
            arcScaleNeedleComponent1 = new DevExpress.XtraGauges.Win.Gauges.Circular.ArcScaleNeedleComponent();
            arcScaleNeedleComponent4 = new DevExpress.XtraGauges.Win.Gauges.Circular.ArcScaleNeedleComponent();
            currentOffsetArcScale = new DevExpress.XtraGauges.Win.Gauges.Circular.ArcScaleComponent();
            arcScaleSpindleCapComponent1 = new DevExpress.XtraGauges.Win.Gauges.Circular.ArcScaleSpindleCapComponent();
            layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            offsetLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            currentPositionLayout = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)layoutControl1).BeginInit();
            layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)circularGauge3).BeginInit();
            ((System.ComponentModel.ISupportInitialize)arcScaleBackgroundLayerComponent3).BeginInit();
            ((System.ComponentModel.ISupportInitialize)currentRelativePositionArcScale).BeginInit();
            ((System.ComponentModel.ISupportInitialize)arcScaleNeedleComponent3).BeginInit();
            ((System.ComponentModel.ISupportInitialize)arcScaleSpindleCapComponent3).BeginInit();
            ((System.ComponentModel.ISupportInitialize)circularGauge1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)arcScaleBackgroundLayerComponent1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)desiredOffsetArcScale).BeginInit();
            ((System.ComponentModel.ISupportInitialize)arcScaleNeedleComponent1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)arcScaleNeedleComponent4).BeginInit();
            ((System.ComponentModel.ISupportInitialize)currentOffsetArcScale).BeginInit();
            ((System.ComponentModel.ISupportInitialize)arcScaleSpindleCapComponent1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlGroup1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)offsetLayoutItem).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem4).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem5).BeginInit();
            ((System.ComponentModel.ISupportInitialize)emptySpaceItem1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)currentPositionLayout).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem2).BeginInit();
            SuspendLayout();
            // 
            // layoutControl1
            // 
            layoutControl1.Controls.Add(autoCalibrateButton);
            layoutControl1.Controls.Add(clearCalButton);
            layoutControl1.Controls.Add(setButton);
            layoutControl1.Controls.Add(startButton);
            layoutControl1.Controls.Add(gaugeControl3);
            layoutControl1.Controls.Add(gaugeControl1);
            layoutControl1.Dock = DockStyle.Fill;
            layoutControl1.Location = new System.Drawing.Point(0, 0);
            layoutControl1.Name = "layoutControl1";
            layoutControl1.Root = layoutControlGroup1;
            layoutControl1.Size = new System.Drawing.Size(473, 480);
            layoutControl1.TabIndex = 0;
            layoutControl1.Text = "layoutControl1";
            // 
            // autoCalibrateButton
            // 
            autoCalibrateButton.Appearance.Font = new System.Drawing.Font("Haettenschweiler", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            autoCalibrateButton.Appearance.Options.UseFont = true;
            autoCalibrateButton.Location = new System.Drawing.Point(12, 440);
            autoCalibrateButton.Name = "autoCalibrateButton";
            autoCalibrateButton.Size = new System.Drawing.Size(169, 28);
            autoCalibrateButton.StyleController = layoutControl1;
            autoCalibrateButton.TabIndex = 10;
            autoCalibrateButton.Text = "Auto Calibrate All";
            autoCalibrateButton.Click += autoCalibrateButton_Click;
            // 
            // clearCalButton
            // 
            clearCalButton.Appearance.Font = new System.Drawing.Font("Haettenschweiler", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            clearCalButton.Appearance.Options.UseFont = true;
            clearCalButton.Location = new System.Drawing.Point(12, 12);
            clearCalButton.Name = "clearCalButton";
            clearCalButton.Size = new System.Drawing.Size(169, 28);
            clearCalButton.StyleController = layoutControl1;
            clearCalButton.TabIndex = 9;
            clearCalButton.Text = "Clear Carousel Calibration";
            clearCalButton.Click += clearCalButton_Click;
            // 
            // setButton
            // 
            setButton.Appearance.Font = new System.Drawing.Font("Haettenschweiler", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            setButton.Appearance.Options.UseFont = true;
            setButton.Enabled = false;
            setButton.Location = new System.Drawing.Point(12, 76);
            setButton.Name = "setButton";
            setButton.Size = new System.Drawing.Size(169, 28);
            setButton.StyleController = layoutControl1;
            setButton.TabIndex = 7;
            setButton.Text = "Set Calibration";
            setButton.Click += setButton_Click;
            // 
            // startButton
            // 
            startButton.Appearance.Font = new System.Drawing.Font("Haettenschweiler", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            startButton.Appearance.Options.UseFont = true;
            startButton.Enabled = false;
            startButton.Location = new System.Drawing.Point(12, 44);
            startButton.Name = "startButton";
            startButton.Size = new System.Drawing.Size(169, 28);
            startButton.StyleController = layoutControl1;
            startButton.TabIndex = 6;
            startButton.Text = "Start Calibration";
            startButton.Click += startButton_Click;
            // 
            // gaugeControl3
            // 
            gaugeControl3.Gauges.AddRange(new DevExpress.XtraGauges.Base.IGauge[] { circularGauge3 });
            gaugeControl3.Location = new System.Drawing.Point(185, 226);
            gaugeControl3.Name = "gaugeControl3";
            gaugeControl3.Size = new System.Drawing.Size(276, 218);
            gaugeControl3.TabIndex = 5;
            // 
            // circularGauge3
            // 
            circularGauge3.BackgroundLayers.AddRange(new DevExpress.XtraGauges.Win.Gauges.Circular.ArcScaleBackgroundLayerComponent[] { arcScaleBackgroundLayerComponent3 });
            circularGauge3.Bounds = new System.Drawing.Rectangle(6, 6, 264, 206);
            circularGauge3.Name = "circularGauge3";
            circularGauge3.Needles.AddRange(new DevExpress.XtraGauges.Win.Gauges.Circular.ArcScaleNeedleComponent[] { arcScaleNeedleComponent3 });
            circularGauge3.Scales.AddRange(new DevExpress.XtraGauges.Win.Gauges.Circular.ArcScaleComponent[] { currentRelativePositionArcScale });
            circularGauge3.SpindleCaps.AddRange(new DevExpress.XtraGauges.Win.Gauges.Circular.ArcScaleSpindleCapComponent[] { arcScaleSpindleCapComponent3 });
            // 
            // arcScaleBackgroundLayerComponent3
            // 
            arcScaleBackgroundLayerComponent3.ArcScale = currentRelativePositionArcScale;
            arcScaleBackgroundLayerComponent3.Name = "bg1";
            arcScaleBackgroundLayerComponent3.ShapeType = (DevExpress.XtraGauges.Core.Model.BackgroundLayerShapeType)30;
            arcScaleBackgroundLayerComponent3.ZOrder = 1000;
            // 
            // currentRelativePositionArcScale
            // 
            currentRelativePositionArcScale.AppearanceTickmarkText.Font = new System.Drawing.Font("Tahoma", 12F);
            currentRelativePositionArcScale.AppearanceTickmarkText.TextBrush = new DevExpress.XtraGauges.Core.Drawing.SolidBrushObject("Color:#FF8000");
            currentRelativePositionArcScale.Center = new DevExpress.XtraGauges.Core.Base.PointF2D(125F, 125F);
            currentRelativePositionArcScale.EndAngle = -270F;
            currentRelativePositionArcScale.MajorTickmark.FormatString = "{0:F0}";
            currentRelativePositionArcScale.MajorTickmark.ShapeType = (DevExpress.XtraGauges.Core.Model.TickmarkShapeType)17;
            currentRelativePositionArcScale.MajorTickmark.ShowLast = false;
            currentRelativePositionArcScale.MajorTickmark.TextOffset = -18F;
            currentRelativePositionArcScale.MajorTickmark.TextOrientation = (DevExpress.XtraGauges.Core.Model.LabelOrientation)3;
            currentRelativePositionArcScale.MaxValue = 2000F;
            currentRelativePositionArcScale.MinorTickCount = 4;
            currentRelativePositionArcScale.MinorTickmark.ShapeType = (DevExpress.XtraGauges.Core.Model.TickmarkShapeType)16;
            currentRelativePositionArcScale.Name = "scale1";
            currentRelativePositionArcScale.RadiusX = 106F;
            currentRelativePositionArcScale.RadiusY = 106F;
            currentRelativePositionArcScale.StartAngle = 90F;
            // 
            // arcScaleNeedleComponent3
            // 
            arcScaleNeedleComponent3.ArcScale = currentRelativePositionArcScale;
            arcScaleNeedleComponent3.EndOffset = -8F;
            arcScaleNeedleComponent3.Name = "needle1";
            arcScaleNeedleComponent3.ShapeType = (DevExpress.XtraGauges.Core.Model.NeedleShapeType)3;
            arcScaleNeedleComponent3.ZOrder = -50;
            // 
            // arcScaleSpindleCapComponent3
            // 
            arcScaleSpindleCapComponent3.ArcScale = currentRelativePositionArcScale;
            arcScaleSpindleCapComponent3.Name = "cap1";
            arcScaleSpindleCapComponent3.ShapeType = (DevExpress.XtraGauges.Core.Model.SpindleCapShapeType)2;
            arcScaleSpindleCapComponent3.ZOrder = -100;
            // 
            // gaugeControl1
            // 
            gaugeControl1.Gauges.AddRange(new DevExpress.XtraGauges.Base.IGauge[] { circularGauge1 });
            gaugeControl1.Location = new System.Drawing.Point(185, 12);
            gaugeControl1.Name = "gaugeControl1";
            gaugeControl1.Size = new System.Drawing.Size(276, 186);
            gaugeControl1.TabIndex = 4;
            // 
            // circularGauge1
            // 
            circularGauge1.BackgroundLayers.AddRange(new DevExpress.XtraGauges.Win.Gauges.Circular.ArcScaleBackgroundLayerComponent[] { arcScaleBackgroundLayerComponent1 });
            circularGauge1.Bounds = new System.Drawing.Rectangle(6, 6, 264, 174);
            circularGauge1.Name = "circularGauge1";
            circularGauge1.Needles.AddRange(new DevExpress.XtraGauges.Win.Gauges.Circular.ArcScaleNeedleComponent[] { arcScaleNeedleComponent1, arcScaleNeedleComponent4 });
            circularGauge1.Scales.AddRange(new DevExpress.XtraGauges.Win.Gauges.Circular.ArcScaleComponent[] { desiredOffsetArcScale, currentOffsetArcScale });
            circularGauge1.SpindleCaps.AddRange(new DevExpress.XtraGauges.Win.Gauges.Circular.ArcScaleSpindleCapComponent[] { arcScaleSpindleCapComponent1 });
            // 
            // arcScaleBackgroundLayerComponent1
            // 
            arcScaleBackgroundLayerComponent1.ArcScale = desiredOffsetArcScale;
            arcScaleBackgroundLayerComponent1.Name = "bg1";
            arcScaleBackgroundLayerComponent1.ShapeType = (DevExpress.XtraGauges.Core.Model.BackgroundLayerShapeType)30;
            arcScaleBackgroundLayerComponent1.ZOrder = 1000;
            // 
            // desiredOffsetArcScale
            // 
            desiredOffsetArcScale.AppearanceTickmarkText.Font = new System.Drawing.Font("Tahoma", 12F);
            desiredOffsetArcScale.AppearanceTickmarkText.TextBrush = new DevExpress.XtraGauges.Core.Drawing.SolidBrushObject("Color:#FF8000");
            desiredOffsetArcScale.Center = new DevExpress.XtraGauges.Core.Base.PointF2D(125F, 125F);
            desiredOffsetArcScale.EndAngle = -45F;
            desiredOffsetArcScale.MajorTickmark.FormatString = "{0:F0}";
            desiredOffsetArcScale.MajorTickmark.ShapeType = (DevExpress.XtraGauges.Core.Model.TickmarkShapeType)17;
            desiredOffsetArcScale.MajorTickmark.TextOffset = -18F;
            desiredOffsetArcScale.MajorTickmark.TextOrientation = (DevExpress.XtraGauges.Core.Model.LabelOrientation)3;
            desiredOffsetArcScale.MaxValue = 200F;
            desiredOffsetArcScale.MinorTickCount = 4;
            desiredOffsetArcScale.MinorTickmark.ShapeType = (DevExpress.XtraGauges.Core.Model.TickmarkShapeType)16;
            desiredOffsetArcScale.MinValue = -200F;
            desiredOffsetArcScale.Name = "scale1";
            desiredOffsetArcScale.RadiusX = 106F;
            desiredOffsetArcScale.RadiusY = 106F;
            desiredOffsetArcScale.StartAngle = 225F;
            desiredOffsetArcScale.ZOrder = 90;
            // 
            // arcScaleNeedleComponent1
            // 
            arcScaleNeedleComponent1.ArcScale = desiredOffsetArcScale;
            arcScaleNeedleComponent1.EndOffset = -8F;
            arcScaleNeedleComponent1.Name = "needle1";
            arcScaleNeedleComponent1.ShapeType = (DevExpress.XtraGauges.Core.Model.NeedleShapeType)3;
            arcScaleNeedleComponent1.ZOrder = -50;
            // 
            // arcScaleNeedleComponent4
            // 
            arcScaleNeedleComponent4.ArcScale = currentOffsetArcScale;
            arcScaleNeedleComponent4.Name = "circularGauge1_Needle2";
            arcScaleNeedleComponent4.ShapeType = (DevExpress.XtraGauges.Core.Model.NeedleShapeType)6;
            arcScaleNeedleComponent4.StartOffset = -4.4F;
            arcScaleNeedleComponent4.ZOrder = 40;
            // 
            // currentOffsetArcScale
            // 
            currentOffsetArcScale.AppearanceTickmarkText.Font = new System.Drawing.Font("Tahoma", 11F);
            currentOffsetArcScale.AppearanceTickmarkText.TextBrush = new DevExpress.XtraGauges.Core.Drawing.SolidBrushObject("Color:Black");
            currentOffsetArcScale.Center = new DevExpress.XtraGauges.Core.Base.PointF2D(125F, 125F);
            currentOffsetArcScale.EndAngle = -45F;
            currentOffsetArcScale.MajorTickCount = 0;
            currentOffsetArcScale.MajorTickmark.FormatString = "{0:F0}";
            currentOffsetArcScale.MajorTickmark.ShapeOffset = -3.5F;
            currentOffsetArcScale.MajorTickmark.ShapeType = (DevExpress.XtraGauges.Core.Model.TickmarkShapeType)11;
            currentOffsetArcScale.MajorTickmark.ShowFirst = false;
            currentOffsetArcScale.MajorTickmark.ShowLast = false;
            currentOffsetArcScale.MajorTickmark.ShowText = false;
            currentOffsetArcScale.MajorTickmark.ShowTick = false;
            currentOffsetArcScale.MajorTickmark.TextOffset = -15F;
            currentOffsetArcScale.MajorTickmark.TextOrientation = (DevExpress.XtraGauges.Core.Model.LabelOrientation)3;
            currentOffsetArcScale.MaxValue = 200F;
            currentOffsetArcScale.MinorTickCount = 0;
            currentOffsetArcScale.MinorTickmark.ShapeType = (DevExpress.XtraGauges.Core.Model.TickmarkShapeType)10;
            currentOffsetArcScale.MinorTickmark.ShowFirst = false;
            currentOffsetArcScale.MinorTickmark.ShowLast = false;
            currentOffsetArcScale.MinorTickmark.ShowTick = false;
            currentOffsetArcScale.MinValue = -200F;
            currentOffsetArcScale.Name = "circularGauge1_Scale2";
            currentOffsetArcScale.StartAngle = 225F;
            // 
            // arcScaleSpindleCapComponent1
            // 
            arcScaleSpindleCapComponent1.ArcScale = desiredOffsetArcScale;
            arcScaleSpindleCapComponent1.Name = "cap1";
            arcScaleSpindleCapComponent1.ShapeType = (DevExpress.XtraGauges.Core.Model.SpindleCapShapeType)2;
            arcScaleSpindleCapComponent1.ZOrder = -100;
            // 
            // layoutControlGroup1
            // 
            layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { offsetLayoutItem, layoutControlItem4, layoutControlItem5, emptySpaceItem1, layoutControlItem1, currentPositionLayout, layoutControlItem2 });
            layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            layoutControlGroup1.Name = "layoutControlGroup1";
            layoutControlGroup1.Size = new System.Drawing.Size(473, 480);
            layoutControlGroup1.Text = "layoutControlGroup1";
            layoutControlGroup1.TextVisible = false;
            // 
            // offsetLayoutItem
            // 
            offsetLayoutItem.AppearanceItemCaption.Font = new System.Drawing.Font("Haettenschweiler", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            offsetLayoutItem.AppearanceItemCaption.Options.UseFont = true;
            offsetLayoutItem.AppearanceItemCaption.Options.UseTextOptions = true;
            offsetLayoutItem.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            offsetLayoutItem.Control = gaugeControl1;
            offsetLayoutItem.CustomizationFormText = "layoutControlItem1";
            offsetLayoutItem.Location = new System.Drawing.Point(173, 0);
            offsetLayoutItem.Name = "offsetLayoutItem";
            offsetLayoutItem.Size = new System.Drawing.Size(280, 214);
            offsetLayoutItem.Text = " ";
            offsetLayoutItem.TextLocation = DevExpress.Utils.Locations.Bottom;
            offsetLayoutItem.TextSize = new System.Drawing.Size(3, 21);
            // 
            // layoutControlItem4
            // 
            layoutControlItem4.Control = startButton;
            layoutControlItem4.CustomizationFormText = "layoutControlItem4";
            layoutControlItem4.Location = new System.Drawing.Point(0, 32);
            layoutControlItem4.Name = "layoutControlItem4";
            layoutControlItem4.Size = new System.Drawing.Size(173, 32);
            layoutControlItem4.Text = "layoutControlItem4";
            layoutControlItem4.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem4.TextToControlDistance = 0;
            layoutControlItem4.TextVisible = false;
            // 
            // layoutControlItem5
            // 
            layoutControlItem5.Control = setButton;
            layoutControlItem5.CustomizationFormText = "layoutControlItem5";
            layoutControlItem5.Location = new System.Drawing.Point(0, 64);
            layoutControlItem5.Name = "layoutControlItem5";
            layoutControlItem5.Size = new System.Drawing.Size(173, 32);
            layoutControlItem5.Text = "layoutControlItem5";
            layoutControlItem5.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem5.TextToControlDistance = 0;
            layoutControlItem5.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
            emptySpaceItem1.Location = new System.Drawing.Point(0, 96);
            emptySpaceItem1.Name = "emptySpaceItem1";
            emptySpaceItem1.Size = new System.Drawing.Size(173, 332);
            emptySpaceItem1.Text = "emptySpaceItem1";
            emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem1
            // 
            layoutControlItem1.Control = clearCalButton;
            layoutControlItem1.CustomizationFormText = "layoutControlItem1";
            layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            layoutControlItem1.Name = "layoutControlItem1";
            layoutControlItem1.Size = new System.Drawing.Size(173, 32);
            layoutControlItem1.Text = "layoutControlItem1";
            layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem1.TextToControlDistance = 0;
            layoutControlItem1.TextVisible = false;
            // 
            // currentPositionLayout
            // 
            currentPositionLayout.AppearanceItemCaption.Font = new System.Drawing.Font("Haettenschweiler", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            currentPositionLayout.AppearanceItemCaption.Options.UseFont = true;
            currentPositionLayout.AppearanceItemCaption.Options.UseTextOptions = true;
            currentPositionLayout.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            currentPositionLayout.Control = gaugeControl3;
            currentPositionLayout.CustomizationFormText = "layoutControlItem3";
            currentPositionLayout.Location = new System.Drawing.Point(173, 214);
            currentPositionLayout.Name = "currentPositionLayout";
            currentPositionLayout.Size = new System.Drawing.Size(280, 246);
            currentPositionLayout.Text = " ";
            currentPositionLayout.TextLocation = DevExpress.Utils.Locations.Bottom;
            currentPositionLayout.TextSize = new System.Drawing.Size(3, 21);
            // 
            // layoutControlItem2
            // 
            layoutControlItem2.Control = autoCalibrateButton;
            layoutControlItem2.CustomizationFormText = "layoutControlItem2";
            layoutControlItem2.Location = new System.Drawing.Point(0, 428);
            layoutControlItem2.Name = "layoutControlItem2";
            layoutControlItem2.Size = new System.Drawing.Size(173, 32);
            layoutControlItem2.Text = "layoutControlItem2";
            layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem2.TextToControlDistance = 0;
            layoutControlItem2.TextVisible = false;
            // 
            // CalibrationControl
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(layoutControl1);
            Name = "CalibrationControl";
            Size = new System.Drawing.Size(473, 480);
            ((System.ComponentModel.ISupportInitialize)layoutControl1).EndInit();
            layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)circularGauge3).EndInit();
            ((System.ComponentModel.ISupportInitialize)arcScaleBackgroundLayerComponent3).EndInit();
            ((System.ComponentModel.ISupportInitialize)currentRelativePositionArcScale).EndInit();
            ((System.ComponentModel.ISupportInitialize)arcScaleNeedleComponent3).EndInit();
            ((System.ComponentModel.ISupportInitialize)arcScaleSpindleCapComponent3).EndInit();
            ((System.ComponentModel.ISupportInitialize)circularGauge1).EndInit();
            ((System.ComponentModel.ISupportInitialize)arcScaleBackgroundLayerComponent1).EndInit();
            ((System.ComponentModel.ISupportInitialize)desiredOffsetArcScale).EndInit();
            ((System.ComponentModel.ISupportInitialize)arcScaleNeedleComponent1).EndInit();
            ((System.ComponentModel.ISupportInitialize)arcScaleNeedleComponent4).EndInit();
            ((System.ComponentModel.ISupportInitialize)currentOffsetArcScale).EndInit();
            ((System.ComponentModel.ISupportInitialize)arcScaleSpindleCapComponent1).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlGroup1).EndInit();
            ((System.ComponentModel.ISupportInitialize)offsetLayoutItem).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem4).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem5).EndInit();
            ((System.ComponentModel.ISupportInitialize)emptySpaceItem1).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem1).EndInit();
            ((System.ComponentModel.ISupportInitialize)currentPositionLayout).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem2).EndInit();
            ResumeLayout(false);
        }
    }
}
