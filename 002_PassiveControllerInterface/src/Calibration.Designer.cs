using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Collections.Generic;
using ParameterManager;
using PassiveControllerData;
using PassiveControllerLogic;

namespace PassiveControllerInterface
{
    public partial class Calibration : Form
    {  
private static List<int> calibrationWaitList = new List<int> { 510 };
    }
}
