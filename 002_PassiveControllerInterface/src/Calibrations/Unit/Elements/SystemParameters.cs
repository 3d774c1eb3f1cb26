/*
 * Holds the calibration session's values as properties that raise PropertyChanged, by property
 * name, whenever a setter receives a value different from the stored one. Display values such as
 * states, ratings and phase readings are kept as ready-made strings. Measured and calibration
 * readings are doubles, while metering results and the desired control mode use enums from
 * PassiveControllerEntities. SystemParameterBinder listens to the event and pushes bound string
 * and enum properties into form labels; the doubles, ScopeStatus, TesterInitials,
 * CalibrationBasePath and DesiredControlMode have no binding there and only notify other
 * listeners. Events are raised synchronously on the thread that called the setter.
 */
using PassiveControllerEntities;
using System.ComponentModel;

namespace PassiveControllerInterface.Calibrations.Unit.Elements
{
    public class SystemParameters : INotifyPropertyChanged
    {
        /// <summary>
        /// String fields start null. On strings, != compares contents, so assigning equal text held
        /// in a different instance raises no event, and assigning null before any value is set
        /// raises none either.
        /// </summary>
        private string _paramState;
        private string _systemState;
        private string _salesOrder;
        private string _serialnumber;
        private string _contactorState;
        private string _contactorMode;
        private string _calibrationlogFileName;
        private string _calibrationlogPath;
        private string _fileParameterName;
        private string _calibrationBasePath;
        private string _testerInitials;
        /// <summary>
        /// Enum fields start at the enum's zero value. Assigning that value first raises no event,
        /// and any bound label keeps whatever text it already had until a different value arrives.
        /// </summary>
        private PassiveControllerEntities.SystemControlModes _desiredControlMode;
        private string _iTHDAdj;
        private string _vTHDAdj;
        private string _calTimer;
        private string _modelType;
        private string _ratedVoltage;
        private string _ratedCurrent;
        private string _ratedkVAR;
        private string _ratedFreq;
        private string _ratedHorsePower;
        private string _tuneThermalSwitch;
        private string _lineThermalSwitch;
        private string _highTHVD;
        private string _ctsEnabled;
        private string _ctRatios;
        private string _customSheet;
        private string _vlineAB;
        private string _vlineBC;
        private string _vlineCA;
        private string _iLineA;
        private string _iLineB;
        private string _iLineC;
        private string _iTuneA;
        private string _iTuneB;
        private string _iTuneC;
        private string _iLoadA;
        private string _iLoadB;
        private string _iLoadC;
        private PassiveControllerEntities.MeteringRecheckStates _openedContactorResult;
        private PassiveControllerEntities.MeteringRecheckStates _closeContactorResult;
        /// <summary>
        /// Double fields start at 0.0. The != guard treats 0.0 and -0.0 as equal, so switching
        /// between them raises no event, while NaN never equals itself, so every NaN assignment
        /// raises an event again.
        /// </summary>
        private double _measuredVlineAB;
        private double _measuredVlineBC;
        private double _measuredVlineCA;
        private double _measuredIlineA;
        private double _measuredIlineB;
        private double _measuredIlineC;
        private double _calibrationVLineA;
        private double _calibrationVLineB;
        private double _calibrationVLineC;
        private double _calibrationILineA;
        private double _calibrationILineB;
        private double _calibrationILineC;
        private bool _scopeStatus;

        /// <summary>
        /// No binding reads this flag, so its changes reach only other subscribers.
        /// </summary>
        public bool ScopeStatus
        {
            get => _scopeStatus;
            set
            {
                // Reassigning the same flag raises nothing, so listeners see only edges: false to
                // true or true to false.
                if ( _scopeStatus!= value )
                {
                    _scopeStatus= value;
                    OnPropertyChanged(nameof(ScopeStatus));

                }
            }
        }
        /// <summary>
        /// The calibration doubles use the same guarded pattern on one line each. None of them has
        /// an entry in SystemParameterBinder, so changing them updates no label there.
        /// </summary>
        public double CalibrationVLineA { get => _calibrationVLineA; set { if (_calibrationVLineA != value) { _calibrationVLineA = value; OnPropertyChanged(nameof(CalibrationVLineA)); } } }
        public double CalibrationVLineB { get => _calibrationVLineB; set { if (_calibrationVLineB != value) { _calibrationVLineB = value; OnPropertyChanged(nameof(CalibrationVLineB)); } } }
        public double CalibrationVLineC { get => _calibrationVLineC; set { if (_calibrationVLineC != value) { _calibrationVLineC = value; OnPropertyChanged(nameof(CalibrationVLineC)); } } }
        public double CalibrationILineA { get => _calibrationILineA; set { if (_calibrationILineA != value) { _calibrationILineA = value; OnPropertyChanged(nameof(CalibrationILineA)); } } }
        public double CalibrationILineB { get => _calibrationILineB; set { if (_calibrationILineB != value) { _calibrationILineB = value; OnPropertyChanged(nameof(CalibrationILineB)); } } }
        public double CalibrationILineC { get => _calibrationILineC; set { if (_calibrationILineC != value) { _calibrationILineC = value; OnPropertyChanged(nameof(CalibrationILineC)); } } }
        /// <summary>
        /// Measured readings are separate from the display strings VlineAB, ILineA and the rest:
        /// setting MeasuredVlineAB does not change VlineAB or raise its event.
        /// </summary>
        public double MeasuredVlineAB { get => _measuredVlineAB; set { if (_measuredVlineAB != value) { _measuredVlineAB = value; OnPropertyChanged(nameof(MeasuredVlineAB)); } } }
        public double MeasuredVlineBC { get => _measuredVlineBC; set { if (_measuredVlineBC != value) { _measuredVlineBC = value; OnPropertyChanged(nameof(MeasuredVlineBC)); } } }
        public double MeasuredVlineCA { get => _measuredVlineCA; set { if (_measuredVlineCA != value) { _measuredVlineCA = value; OnPropertyChanged(nameof(MeasuredVlineCA)); } } }
        public double MeasuredIlineA { get => _measuredIlineA; set { if (_measuredIlineA != value) { _measuredIlineA = value; OnPropertyChanged(nameof(MeasuredIlineA)); } } }
        public double MeasuredIlineB { get => _measuredIlineB; set { if (_measuredIlineB != value) { _measuredIlineB = value; OnPropertyChanged(nameof(MeasuredIlineB)); } } }
        public double MeasuredIlineC { get => _measuredIlineC; set { if (_measuredIlineC != value) { _measuredIlineC = value; OnPropertyChanged(nameof(MeasuredIlineC)); } } }


        /// <summary>
        /// Bound to lblOpenMeteringCheckStatus, whose colour changes only when this value's text is
        /// INCOMPLETE, PASSED or FAILED.
        /// </summary>
        public PassiveControllerEntities.MeteringRecheckStates OpenedContactorResult
        {
            get => _openedContactorResult;
            set
            {
                if (_openedContactorResult != value)
                {
                    _openedContactorResult = value;
                    OnPropertyChanged(nameof(OpenedContactorResult));
                }
            }
        }

        /// <summary>
        /// Bound to lblCloseMeteringCheckStatus, with the same colour rule as
        /// OpenedContactorResult.
        /// </summary>
        public PassiveControllerEntities.MeteringRecheckStates CloseContactorResult
        {
            get => _closeContactorResult;
            set
            {
                if (_closeContactorResult != value)
                {
                    _closeContactorResult = value;
                    OnPropertyChanged(nameof(CloseContactorResult));
                }
            }
        }

        /// <summary>
        /// Has no binding. It is distinct from ContactorMode, the string shown in
        /// lblPresentControlMode, and setting one never updates the other.
        /// </summary>
        public PassiveControllerEntities.SystemControlModes DesiredControlMode
        {
            get => _desiredControlMode;
            set
            {
                if (_desiredControlMode != value)
                {
                    _desiredControlMode = value;
                    OnPropertyChanged(nameof(DesiredControlMode));
                }
            }
        }

        /// <summary>
        /// Shown in the label named lblFilterPartNumber.
        /// </summary>
        public string FileParameterName
        {
            get => _fileParameterName;
            set
            {
                if (_fileParameterName != value)
                {
                    _fileParameterName = value;
                    OnPropertyChanged(nameof(FileParameterName));
                }
            }
        }

        /// <summary>
        /// Has no binding, so a change reaches only listeners other than SystemParameterBinder.
        /// </summary>
        public string TesterInitials
        {
            get => _testerInitials;
            set
            {
                if (_testerInitials != value)
                {
                    _testerInitials = value;
                    OnPropertyChanged(nameof(TesterInitials));
                }
            }
        }

        /// <summary>
        /// The binder maps this one name to two labels, lblParam and labelParamState, so one change
        /// rewrites both.
        /// </summary>
        public string ParamState
        {
            get => _paramState;
            set
            {
                if (_paramState != value)
                {
                    _paramState = value;
                    OnPropertyChanged(nameof(ParamState));
                }
            }
        }

        public string SystemState
        {
            get => _systemState;
            set
            {
                if (_systemState != value)
                {
                    _systemState = value;
                    OnPropertyChanged(nameof(SystemState));
                }
            }
        }

        /// <summary>
        /// SalesOrder and Serialnumber are free text, shown as given in lblSalesOrder and
        /// lblSerialNumber; no format is checked here.
        /// </summary>
        public string SalesOrder
        {
            get => _salesOrder;
            set
            {
                if (_salesOrder != value)
                {
                    _salesOrder = value;
                    OnPropertyChanged(nameof(SalesOrder));
                }
            }
        }

        public string Serialnumber
        {
            get => _serialnumber;
            set
            {
                if (_serialnumber != value)
                {
                    _serialnumber = value;
                    OnPropertyChanged(nameof(Serialnumber));
                }
            }
        }

        /// <summary>
        /// ContactorState and ContactorMode are independent strings, which the binder shows in
        /// lblContactorState and lblPresentControlMode.
        /// </summary>
        public string ContactorState
        {
            get => _contactorState;
            set
            {
                if (_contactorState != value)
                {
                    _contactorState = value;
                    OnPropertyChanged(nameof(ContactorState));
                }
            }
        }

        public string ContactorMode
        {
            get => _contactorMode;
            set
            {
                if (_contactorMode != value)
                {
                    _contactorMode = value;
                    OnPropertyChanged(nameof(ContactorMode));
                }
            }
        }

        /// <summary>
        /// The rating strings from ModelType through RatedHorsePower are stored unchanged. No
        /// parsing or unit handling happens here, so the text that is set is the text displayed.
        /// </summary>
        public string ModelType
        {
            get => _modelType;
            set
            {
                if (_modelType != value)
                {
                    _modelType = value;
                    OnPropertyChanged(nameof(ModelType));
                }
            }
        }

        public string RatedVoltage
        {
            get => _ratedVoltage;
            set
            {
                if (_ratedVoltage != value)
                {
                    _ratedVoltage = value;
                    OnPropertyChanged(nameof(RatedVoltage));
                }
            }
        }

        public string RatedCurrent
        {
            get => _ratedCurrent;
            set
            {
                if (_ratedCurrent != value)
                {
                    _ratedCurrent = value;
                    OnPropertyChanged(nameof(RatedCurrent));
                }
            }
        }

        public string RatedkVAR
        {
            get => _ratedkVAR;
            set
            {
                if (_ratedkVAR != value)
                {
                    _ratedkVAR = value;
                    OnPropertyChanged(nameof(RatedkVAR));
                }
            }
        }
        public string RatedFreq
        {
            get => _ratedFreq;
            set
            {
                if (_ratedFreq != value)
                {
                    _ratedFreq = value;
                    OnPropertyChanged(nameof(RatedFreq));
                }
            }
        }
        public string RatedHorsePower
        {
            get => _ratedHorsePower;
            set
            {
                if (_ratedHorsePower != value)
                {
                    _ratedHorsePower = value;
                    OnPropertyChanged(nameof(RatedHorsePower));
                }
            }
        }

        /// <summary>
        /// ITHDAdj and VTHDAdj are stored as text and shown in lblPresentITHDAdjust and
        /// lblPresentVTHDAdjust.
        /// </summary>
        public string ITHDAdj
        {
            get => _iTHDAdj;
            set
            {
                if (_iTHDAdj != value)
                {
                    _iTHDAdj = value;
                    OnPropertyChanged(nameof(ITHDAdj));
                }
            }
        }

        public string VTHDAdj
        {
            get => _vTHDAdj;
            set
            {
                if (_vTHDAdj != value)
                {
                    _vTHDAdj = value;
                    OnPropertyChanged(nameof(VTHDAdj));
                }
            }
        }

        /// <summary>
        /// When this is set repeatedly with new text, each change raises an event and a label
        /// rewrite. Identical text set twice in a row is dropped by the guard.
        /// </summary>
        public string CalTimer
        {
            get => _calTimer;
            set
            {
                if (_calTimer != value)
                {
                    _calTimer = value;
                    OnPropertyChanged(nameof(CalTimer));
                }
            }
        }

        /// <summary>
        /// The thermal switch strings go to lblTuneThermalSwitch and lblLineThermalSwitch.
        /// </summary>
        public string TuneThermalSwitch
        {
            get => _tuneThermalSwitch;
            set
            {
                if (_tuneThermalSwitch != value)
                {
                    _tuneThermalSwitch = value;
                    OnPropertyChanged(nameof(TuneThermalSwitch));
                }
            }
        }
        public string LineThermalSwitch
        {
            get => _lineThermalSwitch;
            set
            {
                if (_lineThermalSwitch != value)
                {
                    _lineThermalSwitch = value;
                    OnPropertyChanged(nameof(LineThermalSwitch));
                }
            }
        }

        /// <summary>
        /// Shown in lblHighTHVD as the stored text.
        /// </summary>
        public string HighTHVD
        {
            get => _highTHVD;
            set
            {
                if (_highTHVD != value)
                {
                    _highTHVD = value;
                    OnPropertyChanged(nameof(HighTHVD));
                }
            }
        }

        /// <summary>
        /// CtsEnabled is text, not a bool, and is shown as given in lblPresentCT.
        /// </summary>
        public string CtsEnabled
        {
            get => _ctsEnabled;
            set
            {
                if (_ctsEnabled != value)
                {
                    _ctsEnabled = value;
                    OnPropertyChanged(nameof(CtsEnabled));
                }
            }
        }

        /// <summary>
        /// All ratios are held as one string, so the caller formats them before assignment; the
        /// binder shows the result in lblPresentCTRatio.
        /// </summary>
        public string CtRatios
        {
            get => _ctRatios;
            set
            {
                if (_ctRatios != value)
                {
                    _ctRatios = value;
                    OnPropertyChanged(nameof(CtRatios));
                }
            }
        }

        /// <summary>
        /// Shown in lblCustomSheet.
        /// </summary>
        public string CustomSheet
        {
            get => _customSheet;
            set
            {
                if (_customSheet != value)
                {
                    _customSheet = value;
                    OnPropertyChanged(nameof(CustomSheet));
                }
            }
        }

        /// <summary>
        /// Only the file name goes to a Label; the path in CalibrationlogPath is shown in a
        /// RichTextBox.
        /// </summary>
        public string CalibrationlogFileName
        {
            get => _calibrationlogFileName;
            set
            {
                if (_calibrationlogFileName != value)
                {
                    _calibrationlogFileName = value;
                    OnPropertyChanged(nameof(CalibrationlogFileName));
                }
            }
        }

        /// <summary>
        /// A change here updates the RichTextBox named lblLogFilePath through the binder's other
        /// update method, and the guard still drops a repeated identical path.
        /// </summary>
        public string CalibrationlogPath
        {
            get => _calibrationlogPath;
            set
            {
                if (_calibrationlogPath != value)
                {
                    _calibrationlogPath = value;
                    OnPropertyChanged(nameof(CalibrationlogPath));
                }
            }
        }

        /// <summary>
        /// Has no binding. Nothing here combines it with CalibrationlogPath or
        /// CalibrationlogFileName; each of the three is set and stored on its own.
        /// </summary>
        public string CalibrationBasePath
        {
            get => _calibrationBasePath;
            set
            {
                if (_calibrationBasePath != value)
                {
                    _calibrationBasePath = value;
                    OnPropertyChanged(nameof(CalibrationBasePath));
                }
            }
        }
        /// <summary>
        /// Line voltages bind by position, not by letter pair: VlineAB, VlineBC and VlineCA go to
        /// labelVLineA, labelVLineB and labelVLineC.
        /// </summary>
        public string VlineAB
        {
            get => _vlineAB;
            set
            {
                if (_vlineAB != value)
                {
                    _vlineAB = value;
                    OnPropertyChanged(nameof(VlineAB));
                }
            }
        }

        public string VlineBC
        {
            get => _vlineBC;
            set
            {
                if (_vlineBC != value)
                {
                    _vlineBC = value;
                    OnPropertyChanged(nameof(VlineBC));
                }
            }
        }

        public string VlineCA
        {
            get => _vlineCA;
            set
            {
                if (_vlineCA != value)
                {
                    _vlineCA = value;
                    OnPropertyChanged(nameof(VlineCA));
                }
            }
        }

        /// <summary>
        /// Line, tune and load currents are nine independent strings, each bound to a label of the
        /// same name with a "label" prefix; for example, ILineA goes to labelILineA.
        /// </summary>
        public string ILineA
        {
            get => _iLineA;
            set
            {
                if (_iLineA != value)
                {
                    _iLineA = value;
                    OnPropertyChanged(nameof(ILineA));
                }
            }
        }

        public string ILineB
        {
            get => _iLineB;
            set
            {
                if (_iLineB != value)
                {
                    _iLineB = value;
                    OnPropertyChanged(nameof(ILineB));
                }
            }
        }

        public string ILineC
        {
            get => _iLineC;
            set
            {
                if (_iLineC != value)
                {
                    _iLineC = value;
                    OnPropertyChanged(nameof(ILineC));
                }
            }
        }

        /// <summary>
        /// Tune currents go to labelITuneA through labelITuneC, one event per phase that changes.
        /// </summary>
        public string ITuneA
        {
            get => _iTuneA;
            set
            {
                if (_iTuneA != value)
                {
                    _iTuneA = value;
                    OnPropertyChanged(nameof(ITuneA));
                }
            }
        }

        public string ITuneB
        {
            get => _iTuneB;
            set
            {
                if (_iTuneB != value)
                {
                    _iTuneB = value;
                    OnPropertyChanged(nameof(ITuneB));
                }
            }
        }

        public string ITuneC
        {
            get => _iTuneC;
            set
            {
                if (_iTuneC != value)
                {
                    _iTuneC = value;
                    OnPropertyChanged(nameof(ITuneC));
                }
            }
        }

        /// <summary>
        /// Load currents go to labelILoadA through labelILoadC; setting all three raises up to
        /// three separate events.
        /// </summary>
        public string ILoadA
        {
            get => _iLoadA;
            set
            {
                if (_iLoadA != value)
                {
                    _iLoadA = value;
                    OnPropertyChanged(nameof(ILoadA));
                }
            }
        }

        public string ILoadB
        {
            get => _iLoadB;
            set
            {
                if (_iLoadB != value)
                {
                    _iLoadB = value;
                    OnPropertyChanged(nameof(ILoadB));
                }
            }
        }

        public string ILoadC
        {
            get => _iLoadC;
            set
            {
                if (_iLoadC != value)
                {
                    _iLoadC = value;
                    OnPropertyChanged(nameof(ILoadC));
                }
            }
        }

        /// <summary>
        /// Raised from every guarded setter. A handler that throws propagates the exception out of
        /// the setter that triggered it.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Takes the property name as given. Every caller here passes nameof, and
        /// SystemParameterBinder keys on nameof too, so renaming a property keeps both sides
        /// matched.
        /// </summary>
        protected void OnPropertyChanged(string name)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }
}
