/*
 * Draws one of eight status lamps as a 20 by 20 picture box and shows a text for its current
 * state. SetName picks the lamp and builds an "on" and an "off" bitmap in that lamp's color. Each
 * later Update call takes a numeric state code, moves the blink counters on by one step and shows
 * one of the two bitmaps. The constructors only set the name and never build the bitmaps, so
 * Update assigns a null image until SetName has run. GetToolTip reads the name and the last state
 * that Update stored.
 */
using ParameterManager;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PassiveControllerInterface
{
    public class EthernetLed : PictureBox
    {
        /// <summary>
        /// Matches the eight members of LEDNames and the eight entries of LEDColors.
        /// </summary>
        public static readonly int NumberOfLEDs = 8;
        public enum LEDNames
        {
            LED1A = 0,
            LED1B = 1,
            LED2A = 2,
            LED2B = 3,
            LED3A = 4,
            LED3B = 5,
            LED4A = 6,
            LED4B = 7
        }
        /// <summary>
        /// Update casts a plain int to this type, so codes outside 0 to 3 can be stored in
        /// displayState and are drawn as off.
        /// </summary>
        public enum LEDState
        {
            Off = 0,
            On = 1,
            BlinkingSlow = 2,
            BlinkingFast = 3
        };
        /// <summary>
        /// Last state passed to Update; GetToolTip reads it to choose its text.
        /// </summary>
        private LEDState displayState;
        /// <summary>
        /// What the previous Update call displayed; the blink states hold or invert this value.
        /// </summary>
        private bool lastOnOffState;
        private LEDNames name;
        private Bitmap onBitmap;
        private Bitmap offBitMap;
        /// <summary>
        /// Number of Update calls still left before a blink state inverts the lamp; each counter is
        /// reset to zero whenever a different state is active.
        /// </summary>
        private int slowBlinkTimer;
        private int fastBlinkTimer;
        /// <summary>
        /// Blink lengths are counted in Update calls, not in time, so the real speed depends on how
        /// often the caller calls Update.
        /// </summary>
        private readonly int slowBlinkTimerTimeOff = 4;
        private readonly int slowBlinkTimerTimeOn = 4;
        private readonly int fastBlinkTimerTimeOff = 1;
        private readonly int fastBlinkTimerTimeOn = 2;
        /// <summary>
        /// Used both for the control size in Init and for both bitmaps, so the images fill the
        /// control exactly.
        /// </summary>
        private readonly int indicatorWidth = 20;
        private readonly int indicatorHeight = 20;
        //Colors of lights as normal (in the order of the led names)
        private static Color[] LEDColors = new Color[]{
                                                     Color.LimeGreen ,
                                                     Color.Red,
                                                     Color.LimeGreen ,
                                                     Color.Red,
                                                     Color.LimeGreen ,
                                                     Color.Yellow,
                                                     Color.LimeGreen ,
                                                     Color.Yellow
                                                   };






        /// <summary>
        /// Name defaults to LED1A, but the bitmaps stay unset until SetName is called.
        /// </summary>
        public EthernetLed()
        {
            Init();
            this.name = LEDNames.LED1A;
        }
        public EthernetLed(LEDNames name)
        {
            Init();
            this.name = name;
        }
        /// <summary>
        /// Starts every lamp as off with both blink counters at zero, so the first blinking Update
        /// turns it on at once.
        /// </summary>
        private void Init()
        {
            displayState = LEDState.Off;
            lastOnOffState = false;
            slowBlinkTimer = 0;
            fastBlinkTimer = 0;
            this.Size = new Size(indicatorWidth, indicatorHeight);
        }

        /// <summary>
        /// Also rebuilds both bitmaps, because their fill color depends on the name.
        /// </summary>
        public void SetName(LEDNames name)
        {
            this.name = name;
            CreateOnOffBitmaps();
        }
        private void CreateOnOffBitmaps()
        {
            // Names outside the table get gray from GetLEDColor.
            Color fillColor = GetLEDColor(name);
            Color backColor = Color.Black;
            SolidBrush fillBrush = new SolidBrush(fillColor);
            SolidBrush backBrush = new SolidBrush(backColor);
            Pen outlineBrush = new Pen(Color.Black);
            outlineBrush.Width = 2.0f;
            // The "on" image is a square filled with the lamp color, with a black rectangle
            // outline and a black circle outline drawn over it.
            Bitmap userOpOnBitmap = new Bitmap(indicatorWidth, indicatorHeight);
            Graphics userOpOnGraphics = Graphics.FromImage(userOpOnBitmap);
            userOpOnGraphics.FillRectangle(fillBrush, 0, 0, indicatorWidth, indicatorHeight);
            userOpOnGraphics.DrawRectangle(outlineBrush, 0, 0, indicatorWidth, indicatorHeight);
            userOpOnGraphics.DrawEllipse(outlineBrush, 0, 0, indicatorWidth, indicatorHeight);

            // The "off" image fills the square with the lamp color and then covers it with a
            // filled black circle, so only the corners keep the color.
            Bitmap userOpOffBitmap = new Bitmap(indicatorWidth, indicatorHeight);
            Graphics userOpOffGraphics = Graphics.FromImage(userOpOffBitmap);
            userOpOffGraphics.FillRectangle(fillBrush, 0, 0, indicatorWidth, indicatorHeight);
            userOpOffGraphics.DrawRectangle(outlineBrush, 0, 0, indicatorWidth, indicatorHeight);
            userOpOffGraphics.FillEllipse(backBrush, 0, 0, indicatorWidth, indicatorHeight);
            // Graphics, brushes and pen are released here; the two bitmaps are kept, because
            // Update hands them to Image.
            userOpOnGraphics.Dispose();
            userOpOffGraphics.Dispose();
            fillBrush.Dispose();
            backBrush.Dispose();
            outlineBrush.Dispose();
            onBitmap = userOpOnBitmap;
            offBitMap = userOpOffBitmap;
        }
        public void Update(int LEDstate)
        {
            // break out of bytes into a correct state.
            displayState = (LEDState)LEDstate;
            bool setOn;
            // Off and On set the lamp directly and clear both counters, so a later blink state
            // starts from a fresh count.
            switch (displayState)
            {
                case LEDState.Off:
                    setOn = false;
                    slowBlinkTimer = 0;
                    fastBlinkTimer = 0;
                    break;
                case LEDState.On:
                    setOn = true;
                    slowBlinkTimer = 0;
                    fastBlinkTimer = 0;
                    break;
                // Trace from off with the counter at 0: the first call inverts to on and sets the
                // counter to 4, the next four calls hold on while it drops 4 to 0, then the next
                // call inverts to off with the counter at 4 again. On and off therefore each last
                // five calls.
                case LEDState.BlinkingSlow:
                    if (slowBlinkTimer > 0)
                    {
                        setOn = lastOnOffState;
                        slowBlinkTimer--;
                    }
                    else
                    {
                        setOn = !lastOnOffState;
                        if (setOn)
                            slowBlinkTimer = slowBlinkTimerTimeOn;
                        else
                            slowBlinkTimer = slowBlinkTimerTimeOff;
                    }
                    // Cleared here so that a switch to fast blinking inverts the lamp on its very
                    // first call.
                    fastBlinkTimer = 0;
                    break;
                // Same scheme with shorter counts: on sets the counter to 2 and off to 1, so on
                // lasts three calls and off lasts two.
                case LEDState.BlinkingFast:
                    if (fastBlinkTimer > 0)
                    {
                        setOn = lastOnOffState;
                        fastBlinkTimer--;
                    }
                    else
                    {
                        setOn = !lastOnOffState;
                        if (setOn)
                            fastBlinkTimer = fastBlinkTimerTimeOn;
                        else
                            fastBlinkTimer = fastBlinkTimerTimeOff;
                    }
                    slowBlinkTimer = 0;
                    break;
                // Reached for any code outside 0 to 3, which is shown as off.
                default:
                    setOn = false;
                    slowBlinkTimer = 0;
                    fastBlinkTimer = 0;
                    break;
            }
            if (setOn)
            {
                this.Image = onBitmap;
            }
            else
            {
                this.Image = offBitMap;
            }
            // Stored after the choice, so the next call holds or inverts what is on screen now.
            lastOnOffState = setOn;

        }
        /// <summary>
        /// Works for any name value, including ones cast from integers outside the enum, by
        /// returning gray instead of indexing past the table.
        /// </summary>
        public static Color GetLEDColor(LEDNames ledName)
        {
            var toRet = Color.Gray;
            var ledIndex = (int)ledName;
            // The range check uses the count of enum names, so LEDColors must hold one color for
            // each name, in enum order.
            var numberOfLEDNames = Enum.GetNames(typeof(LEDNames)).Length;
            if (ledIndex >= 0 && ledIndex < numberOfLEDNames)
            {
                toRet = LEDColors[ledIndex];
            }
            return toRet;

        }
        /// <summary>
        /// Builds the name, a dash and a description, for example "LED3A - Port 1, Link established
        /// (100 Mbit/s) " for LED3A while the state is On.
        /// </summary>
        public string GetToolTip()
        {
            string toRet = name.ToString() + " - ";
            switch (name)
            {
                // In each case, both blink speeds and any out-of-range state code fall through to
                // the final else and give the same text.
                case LEDNames.LED1A: //link/no exceptions.
                    if (displayState == LEDState.Off)
                    {
                        toRet += "No power, no IP address, or no link";

                    }
                    else if (displayState == LEDState.On)
                    {

                        toRet += "Online, one or more connections established (CIP class 1 or 3)";
                    }
                    else
                    {

                        toRet += "Online, no connections established";
                    }
                    break;
                case LEDNames.LED1B: //status/duplicate IP
                    if (displayState == LEDState.Off)
                    {
                        toRet += "No power or no error";
                    }
                    else if (displayState == LEDState.On)
                    {
                        toRet += "Duplicate IP Address, fatal error";
                    }
                    else
                    {
                        toRet += "On or more connections timed out (CIP Class 1 or 3)";
                    }
                    break;
                case LEDNames.LED2A: //Module Status/Recoverable Error
                    if (displayState == LEDState.Off)
                    {
                        toRet += "No power or no connection";
                    }
                    else if (displayState == LEDState.On)
                    {
                        toRet += "Controlled by a Scanner in Run state";
                    }
                    else
                    {
                        toRet += "Not configured, Scanner in Idle state";
                    }
                    break;
                case LEDNames.LED2B: // Major Error/Major Fault
                    if (displayState == LEDState.Off)
                    {
                        toRet += "No power or no fault";
                    }
                    else if (displayState == LEDState.On)
                    {
                        toRet += "Major fault (EXCEPTION-state, FATAL error etc.)";
                    }
                    else
                    {
                        toRet += "Recoverable fault(s). Module is configured, but stored parameters differ from currently used parameters";
                    }
                    break;
                case LEDNames.LED3A://100Mbit/activity
                    if (displayState == LEDState.Off)
                    {
                        toRet += "Port 1, No 100 Mbit/s link or activity";
                    }
                    else if (displayState == LEDState.On)
                    {
                        toRet += "Port 1, Link established (100 Mbit/s) ";
                    }
                    else
                    {
                        toRet += "Port 1, Link Activity (100 Mbit/s)";
                    }
                    break;
                case LEDNames.LED3B: //10mbit/activity
                    if (displayState == LEDState.Off)
                    {
                        toRet += "Port 1, No 10 Mbit/s link or activity";
                    }
                    else if (displayState == LEDState.On)
                    {
                        toRet += "Port 1, Link established (10 Mbit/s) ";
                    }
                    else
                    {
                        toRet += "Port 1, Link Activity (10 Mbit/s)";
                    }
                    break;
                case LEDNames.LED4A://100Mbit/activity
                    if (displayState == LEDState.Off)
                    {
                        toRet += "Port 2, No 100 Mbit/s link or activity";
                    }
                    else if (displayState == LEDState.On)
                    {
                        toRet += "Port 2, Link established (100 Mbit/s) ";
                    }
                    else
                    {
                        toRet += "Port 2, Link Activity (100 Mbit/s)";
                    }
                    break;
                case LEDNames.LED4B: //10mbit/activity
                    if (displayState == LEDState.Off)
                    {
                        toRet += "Port 2, No 10 Mbit/s link or activity";
                    }
                    else if (displayState == LEDState.On)
                    {
                        toRet += "Port 2, Link established (10 Mbit/s) ";
                    }
                    else
                    {
                        toRet += "Port 2, Link Activity (10 Mbit/s)";
                    }
                    break;
                default:
                    {
                        // Replaces the whole string, dropping the name prefix added above.
                        toRet = "LED not defined";
                        break;
                    }
            }
            return toRet;
        }
    }
}
