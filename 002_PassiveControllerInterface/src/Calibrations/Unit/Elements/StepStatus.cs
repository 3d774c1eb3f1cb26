/*
 * Holds eleven on/off flags, one per calibration step, and raises PropertyChanged with the step's
 * name whenever a flag actually changes. Each TransitionToStepN method moves from step N-1 to step
 * N by setting the new flag before clearing the old one, so a listener gets two events in that
 * order and never sees a moment with no step lit. DisableAllSteps clears every flag for a reset.
 * Nothing here enforces that only one flag is true; that holds only if callers start at Step1 and
 * advance one transition at a time.
 */
using System.ComponentModel;

namespace PassiveControllerInterface.Calibrations.Unit.Elements
{
    public class StepStatus : INotifyPropertyChanged
    {
        /// <summary>
        /// Backing flags start false. There is no transition into step 1, so Step1 must be set
        /// directly to begin the sequence.
        /// </summary>
        private bool _step1;
        private bool _step2;
        private bool _step3;
        private bool _step4;
        private bool _step5;
        private bool _step6;
        private bool _step7;
        private bool _step8;
        private bool _step9;
        private bool _step10;
        private bool _step11;

        /// <summary>
        /// Each setter compares first, so assigning a value the flag already has raises no event;
        /// setting Step1 = true twice notifies once.
        /// </summary>
        public bool Step1
        {
            get => _step1;
            set
            {
                if (_step1 != value)
                {
                    _step1 = value;
                    OnPropertyChanged("Step1");
                }
            }
        }

        public bool Step2
        {
            get => _step2;
            set
            {
                if (_step2 != value)
                {
                    _step2 = value;
                    OnPropertyChanged("Step2");
                }
            }
        }

        public bool Step3
        {
            get => _step3;
            set
            {
                if (_step3 != value)
                {
                    _step3 = value;
                    OnPropertyChanged("Step3");
                }
            }
        }

        public bool Step4
        {
            get => _step4;
            set
            {
                if (_step4 != value)
                {
                    _step4 = value;
                    OnPropertyChanged("Step4");
                }
            }
        }

        public bool Step5
        {
            get => _step5;
            set
            {
                if (_step5 != value)
                {
                    _step5 = value;
                    OnPropertyChanged("Step5");
                }
            }
        }

        public bool Step6
        {
            get => _step6;
            set
            {
                if (_step6 != value)
                {
                    _step6 = value;
                    OnPropertyChanged("Step6");
                }
            }
        }

        public bool Step7
        {
            get => _step7;
            set
            {
                if (_step7 != value)
                {
                    _step7 = value;
                    OnPropertyChanged("Step7");
                }
            }
        }

        public bool Step8
        {
            get => _step8;
            set
            {
                if (_step8 != value)
                {
                    _step8 = value;
                    OnPropertyChanged("Step8");
                }
            }
        }

        public bool Step9
        {
            get => _step9;
            set
            {
                if (_step9 != value)
                {
                    _step9 = value;
                    OnPropertyChanged("Step9");
                }
            }
        }

        public bool Step10
        {
            get => _step10;
            set
            {
                if (_step10 != value)
                {
                    _step10 = value;
                    OnPropertyChanged("Step10");
                }
            }
        }

        public bool Step11
        {
            get => _step11;
            set
            {
                if (_step11 != value)
                {
                    _step11 = value;
                    OnPropertyChanged("Step11");
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Handlers run synchronously on whatever thread called the setter, before the setter
        /// returns. When nothing is subscribed, the null-conditional call makes a change a no-op.
        /// </summary>
        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Only Step1 is cleared here. If Step2 was already true, only the Step1 event fires, and
        /// any other lit step stays lit.
        /// </summary>
        public void TransitionToStep2()
        {
            Step2 = true;
            Step1 = false;
        }

        public void TransitionToStep3()
        {
            Step3 = true;
            Step2 = false; 
        }

        public void TransitionToStep4()
        {
            Step4 = true;
            Step3 = false; 
        }

        public void TransitionToStep5()
        {
            Step5 = true;
            Step4 = false; 
        }

        public void TransitionToStep6()
        {
            Step6 = true;
            Step5 = false; 
        }

        public void TransitionToStep7()
        {
            Step7 = true;
            Step6 = false; 
        }

        public void TransitionToStep8()
        {
            Step8 = true;
            Step7 = false; 
        }

        public void TransitionToStep9()
        {
            Step9 = true;
            Step8 = false; 
        }

        public void TransitionToStep10()
        {
            Step10 = true;
            Step9 = false; 
        }

        /// <summary>
        /// This is the last transition: with Step10 true it raises Step11 then Step10, leaving
        /// Step11 as the only lit flag.
        /// </summary>
        public void TransitionToStep11()
        {
            Step11 = true;
            Step10 = false; 
        }

        /// <summary>
        /// Clears from Step11 down to Step1. Because of the setter guard, only flags that were true
        /// raise an event; starting with only Step5 lit, exactly one Step5 event fires.
        /// </summary>
        public void DisableAllSteps()
        {
            Step11 = false;
            Step10 = false;
            Step9 = false;
            Step8 = false;
            Step7 = false;
            Step6 = false;
            Step5 = false;
            Step4 = false;
            Step3 = false;
            Step2 = false;
            Step1 = false;
        }
    }
}
